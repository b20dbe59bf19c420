/*
 * Has the same key, foreign keys and IsFor flag as BallotMeasureEndorserLinkModel, plus Endorser
 * and BallotMeasure navigation objects for the related rows.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureEndorserModel
    {
        [Key]
        public int BallotMeasureEndorserK { get; set; }
        public int BallotMeasureK { get; set; }
        public int EndorserK { get; set; }
        public bool IsFor { get; set; }

        public EndorserModel Endorser { get; set; }
        public BallotMeasureModel BallotMeasure { get; set; }
    }
}
