/*
 * Holds one culture's question, answer and optional annotations for a CanQuestF, linked through
 * CanQuesK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanQuestL")]
    [Index(nameof(CultureInfoK), nameof(CanQuesK), Name = "IX_CanQuestL", IsUnique = true)]
    [Index(nameof(CanQuesK), Name = "IX_CanQuestL_CanQuesK")]
    public partial class CanQuestL
    {
        [Key]
        public int CanQuestLanguageK { get; set; }
        /// <summary>
        /// Unique together with CanQuesK under IX_CanQuestL, so each CanQuestF has at most one row
        /// per culture value.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int CanQuesK { get; set; }
        [Required]
        [Unicode(false)]
        public string Question { get; set; }
        [Required]
        [Unicode(false)]
        public string Answer { get; set; }
        /// <summary>
        /// Annotations is the only text here without Required, so it may be null.
        /// </summary>
        [Unicode(false)]
        public string Annotations { get; set; }

        [ForeignKey("CanQuesK")]
        [InverseProperty("CanQuestLs")]
        public virtual CanQuestF CanQuesKNavigation { get; set; }
    }
}
