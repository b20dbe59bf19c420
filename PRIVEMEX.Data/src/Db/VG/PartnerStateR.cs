/*
 * EF Core entity linking a PartnerT to a StateNT through the string keys PartnerK and StateK,
 * under its own integer PartnerStateK key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PartnerStateR")]
    [Index(nameof(PartnerK), nameof(StateK), Name = "IX_PartnerStateR", IsUnique = true)]
    public class PartnerStateR
    {
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        [Key]
        public int PartnerStateK { get; set; }

        [ForeignKey(nameof(PartnerK))]
        [InverseProperty(nameof(PartnerT.PartnerStateRs))]
        public virtual PartnerT PartnerKNavigation { get; set; }
        [ForeignKey(nameof(StateK))]
        [InverseProperty(nameof(StateNT.PartnerStateRs))]
        public virtual StateNT StateKNavigation { get; set; }
    }
}
