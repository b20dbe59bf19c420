/*
 * Holds one endorsement of a ballot measure: the endorser's name, title, description and web
 * links, a flag for which side it takes, and an optional rating weight as text plus sequence. It
 * points to its measure both by the BallotMeasureK key and by the BallotMeasure navigation
 * property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class BallotMeasureEndorserModel
    {
        public int BallotMeasureEndorserK { get; set; }

        public int BallotMeasureK { get; set; }

        public int ElecK { get; set; }

        /// <summary>
        /// A single flag carries the side of the endorsement, so there is no separate field for the
        /// other side.
        /// </summary>
        public bool IsFor { get; set; }

        public string EndorserName { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public string UrlFacebook { get; set; }

        public string VRatingWeightText { get; set; }

        /// <summary>
        /// Nullable byte, so the sequence is either absent or a value from 0 to 255.
        /// </summary>
        public byte? VRatingWeightSeq { get; set; }


        public string EndorserDisplayName
        {
            get
            {
                return "";
            }
        }

        public BallotMeasureModel BallotMeasure { get; set; }
    }
}
