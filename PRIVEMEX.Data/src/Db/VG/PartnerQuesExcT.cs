/*
 * EF Core entity pairing a PartnerT, through the string PartnerK of up to ten characters, with a
 * QuesT through QuesK, under its own PartnerQuesExcK key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PartnerQuesExcT")]
    [Index(nameof(PartnerK), nameof(QuesK), Name = "IX_PartnerQuesExcT", IsUnique = true)]
    public class PartnerQuesExcT
    {
        public int QuesK { get; set; }
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        [Key]
        public int PartnerQuesExcK { get; set; }

        [ForeignKey(nameof(PartnerK))]
        [InverseProperty(nameof(PartnerT.PartnerQuesExcTs))]
        public virtual PartnerT PartnerKNavigation { get; set; }
        [ForeignKey(nameof(QuesK))]
        [InverseProperty(nameof(QuesT.PartnerQuesExcTs))]
        public virtual QuesT QuesKNavigation { get; set; }
    }
}
