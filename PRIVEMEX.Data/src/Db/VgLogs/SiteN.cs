/*
 * Maps the SiteN table, keyed by a short site code, which LogT and LogErrorT rows point to through
 * their SiteK columns.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("SiteN")]
    public partial class SiteN
    {
        /// <summary>
        /// Both collections start empty, so log rows can be added to a new site without null
        /// checks.
        /// </summary>
        public SiteN()
        {
            LogErrorTs = new HashSet<LogErrorT>();
            LogTs = new HashSet<LogT>();
        }

        [Key]
        [StringLength(50)]
        [Unicode(false)]
        public string SiteK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }

        [InverseProperty(nameof(LogErrorT.SiteKNavigation))]
        public virtual ICollection<LogErrorT> LogErrorTs { get; set; }
        [InverseProperty(nameof(LogT.SiteKNavigation))]
        public virtual ICollection<LogT> LogTs { get; set; }
    }
}
