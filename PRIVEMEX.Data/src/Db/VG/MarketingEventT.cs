using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("MarketingEventT")]
    public class MarketingEventT
    {
        /// <summary>
        /// A string key of up to 16 varchar characters, not a generated number, so callers must
        /// supply a unique value.
        /// </summary>
        [Key]
        [StringLength(16)]
        [Unicode(false)]
        public string MarketingEventK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        [Unicode(false)]
        public string? Description { get; set; }
        /// <summary>
        /// Matches the 16-character string key of SignupFormT; a null means no signup form is
        /// linked.
        /// </summary>
        [StringLength(16)]
        [Unicode(false)]
        public string? SignupFormK { get; set; }
        /// <summary>
        /// Free varchar(max) text per subscriber case; any may be null.
        /// </summary>
        [Unicode(false)]
        public string? NewSubscriberNotification { get; set; }
        [Unicode(false)]
        public string? OldSubscriberNotification { get; set; }
        [Unicode(false)]
        public string? UpdateSubscriberNotification { get; set; }
        /// <summary>
        /// Nullable, so readers must decide what a missing value means instead of treating it as
        /// false.
        /// </summary>
        public bool? DoAutoUpdate { get; set; }

        [ForeignKey(nameof(SignupFormK))]
        [InverseProperty("MarketingEventTs")]
        public virtual SignupFormT? SignupFormKNavigation { get; set; }
    }
}
