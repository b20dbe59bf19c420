/*
 * Records one download run for a partner, with a date range, start and end times, a count and a
 * report name. The items it produced are held as PartnerItemT rows keyed by this DownloadK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("PartnerDownloadT")]
    public class PartnerDownloadT
    {
        public PartnerDownloadT()
        {
            PartnerItemTs = new HashSet<PartnerItemT>();
        }
        [Key]
        public int DownloadK { get; set; }
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; } = null!;
        public int SignedInK { get; set; }
        /// <summary>
        /// FromDate and ToDate use the date column type, which drops the time, while the run times
        /// use datetime.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime FromDate { get; set; }
        [Column(TypeName = "date")]
        public DateTime ToDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime RunStarted { get; set; }
        /// <summary>
        /// RunEnded and RunCount may be null, so a row can be stored before these values are set.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? RunEnded { get; set; }
        public int? RunCount { get; set; }
        public bool IncludeWhenNoEmail { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string ReportName { get; set; } = null!;
        /// <summary>
        /// Pairs with PartnerItemT.DownloadKNavigation as a single relationship.
        /// </summary>
        [InverseProperty("DownloadKNavigation")]
        public virtual ICollection<PartnerItemT> PartnerItemTs { get; set; }
    }
}
