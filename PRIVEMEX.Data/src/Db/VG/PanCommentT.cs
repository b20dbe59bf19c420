/*
 * EF Core entity for PanCommentT rows: a required Text tied to a QuesT through QuesK and to two
 * PersT rows through CanK and PanK, stamped with LastChanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PanCommentT")]
    public class PanCommentT
    {
        [Key]
        public int PanCommentK { get; set; }
        public int QuesK { get; set; }
        public int CanK { get; set; }
        public int PanK { get; set; }
        /// <summary>
        /// With no StringLength, Text maps to an unbounded non-Unicode column; Required keeps it
        /// non-null, though an empty string is accepted.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string Text { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime LastChanged { get; set; }

        [ForeignKey(nameof(CanK))]
        [InverseProperty("PanCommentTCanKNavigations")]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(PanK))]
        [InverseProperty("PanCommentTPanKNavigations")]
        public virtual PersT PanKNavigation { get; set; }
        [ForeignKey(nameof(QuesK))]
        [InverseProperty("PanCommentTs")]
        public virtual QuesT QuesKNavigation { get; set; }
    }
}
