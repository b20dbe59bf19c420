/*
 * Maps a ScoreQuesT row holding a nullable byte Score (0 to 255) that links one CanK row, one
 * PanelistK row and one QuesT row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("ScoreQuesT")]
    [Index(nameof(CanK), nameof(ScoreQuesK), nameof(QuesK), Name = "IX_ScoreQuesT", IsUnique = true)]
    public partial class ScoreQuesT
    {
        public int CanK { get; set; }
        public int PanelistK { get; set; }
        public int QuesK { get; set; }
        public byte? Score { get; set; }
        [Key]
        public int ScoreQuesK { get; set; }

        /// <summary>
        /// CanK and PanelistK both point at PersT, so each InverseProperty names the matching PersT
        /// collection to keep the two relationships apart.
        /// </summary>
        [ForeignKey(nameof(CanK))]
        [InverseProperty(nameof(PersT.ScoreQuesTCanKNavigations))]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(PanelistK))]
        [InverseProperty(nameof(PersT.ScoreQuesTPanelistKNavigations))]
        public virtual PersT PanelistKNavigation { get; set; }
        [ForeignKey(nameof(QuesK))]
        [InverseProperty("ScoreQuesTs")]
        public virtual QuesT QuesKNavigation { get; set; }
    }
}
