/*
 * Keyed link row joining one ballot measure and one endorser with an IsFor flag, and no navigation
 * properties.
 */
using System.ComponentModel.DataAnnotations;
namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureEndorserLinkModel
    {
        [Key]
        public int BallotMeasureEndorserK { get; set; }
        public int BallotMeasureK { get; set; }
        public int EndorserK { get; set; }
        public bool IsFor { get; set; }
        public BallotMeasureEndorserLinkModel(){}
    }
}
