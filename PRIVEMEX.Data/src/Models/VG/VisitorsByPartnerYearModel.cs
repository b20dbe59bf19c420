/*
 * Stores visit counts for one partner in one year, with total and impacted counts of unique
 * visitors and of visits.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class VisitorsByPartnerYearModel
    {
        /// <summary>
        /// Both VisitYear and PartnerK carry [Key], so a row is identified by the year and the
        /// partner together.
        /// </summary>
        [Key]
        public int VisitYear { get; set; }

        [Key]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        /// <summary>
        /// A fixed PartnerK value, made available to callers by name.
        /// </summary>
        public const string ALL_OF_TORDEVIK_PARTNERK = "zallz";

        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string PartnerName { get; set; }
        public int UniqueVisitors { get; set; }
        public int TotalVisits { get; set; }
        public int ImpactedVisitors { get; set; }
        public int ImpactedVisits { get; set; }
    }
}
