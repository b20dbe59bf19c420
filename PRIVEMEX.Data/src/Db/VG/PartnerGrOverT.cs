/*
 * EF Core entity assigning a GradeCanN grade, through GradeK, to a combination of an ElecT, a
 * PersT through CanK, and a PartnerT through the string PartnerK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PartnerGrOverT")]
    [Index(nameof(ElecK), nameof(CanK), nameof(PartnerK), Name = "IX_PartnerGrOverT", IsUnique = true)]
    public class PartnerGrOverT
    {
        public int ElecK { get; set; }
        public int CanK { get; set; }
        /// <summary>
        /// PartnerK is a string key of up to ten non-Unicode characters, matched against PartnerT.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        public int GradeK { get; set; }
        [Key]
        public int PartnerGrOverK { get; set; }

        [ForeignKey(nameof(CanK))]
        [InverseProperty(nameof(PersT.PartnerGrOverTs))]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(ElecK))]
        [InverseProperty(nameof(ElecT.PartnerGrOverTs))]
        public virtual ElecT ElecKNavigation { get; set; }
        [ForeignKey(nameof(GradeK))]
        [InverseProperty("PartnerGrOverTs")]
        public virtual GradeCanN GradeKNavigation { get; set; }
        [ForeignKey(nameof(PartnerK))]
        [InverseProperty(nameof(PartnerT.PartnerGrOverTs))]
        public virtual PartnerT PartnerKNavigation { get; set; }
    }
}
