/*
 * Holds one culture's alert and note texts for an ElecF, linked through ElecK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("ElecL")]
    [Index(nameof(CultureInfoK), nameof(ElecK), Name = "IX_ElecL", IsUnique = true)]
    public partial class ElecL
    {
        [Key]
        public int ElecLanguageK { get; set; }
        /// <summary>
        /// IX_ElecL is unique on CultureInfoK and ElecK, so an ElecF has at most one row per
        /// culture value.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int ElecK { get; set; }
        /// <summary>
        /// All three texts are optional, so a row may hold only some of them.
        /// </summary>
        [Unicode(false)]
        public string ElecAlert { get; set; }
        [Unicode(false)]
        public string ElecNote { get; set; }
        [Unicode(false)]
        public string ElecPresidentialNote { get; set; }

        [ForeignKey("ElecK")]
        [InverseProperty("ElecLs")]
        public virtual ElecF ElecKNavigation { get; set; }
    }
}
