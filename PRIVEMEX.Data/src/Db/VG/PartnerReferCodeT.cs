/*
 * EF Core entity storing a Text for each PartnerReferCodeK code under a PartnerT, keyed by the
 * integer PartnerReferCodeKey rather than by the code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PartnerReferCodeT")]
    [Index(nameof(PartnerK), nameof(PartnerReferCodeK), Name = "IX_PartnerReferCodeT", IsUnique = true)]
    public class PartnerReferCodeT
    {
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string PartnerReferCodeK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Text { get; set; }
        [Key]
        public int PartnerReferCodeKey { get; set; }

        [ForeignKey(nameof(PartnerK))]
        [InverseProperty(nameof(PartnerT.PartnerReferCodeTs))]
        public virtual PartnerT PartnerKNavigation { get; set; }
    }
}
