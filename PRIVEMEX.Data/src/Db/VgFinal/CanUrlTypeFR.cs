/*
 * Links one CanF to one UrlTypeFN kind and stores a text value for that pair. The CanF side uses
 * the four-part key ElecK, RaceK, PrimaryPartyK, CanK, and the UrlTypeFN side uses UrlTypeK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanUrlTypeFR")]
    [Index(nameof(CanK), nameof(ElecK), nameof(RaceK), Name = "IX_CanUrlTypeFR_CanK_ ElecK_ RaceK")]
    [Index(nameof(CanK), nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), Name = "IX_CanUrlTypeFR_CanK_ ElecK_ RaceK_ PrimaryPartyK")]
    [Index(nameof(ElecK), nameof(RaceK), Name = "IX_CanUrlTypeFR_ElecK_ RaceK")]
    [Index(nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), Name = "IX_CanUrlTypeFR_ElecK_ RaceK_ PrimaryPartyK")]
    public partial class CanUrlTypeFR
    {
        /// <summary>
        /// There are four non-unique indexes, two led by CanK and two by ElecK, covering parts of
        /// the key. None of them stops a CanF from having several rows with the same UrlTypeK.
        /// </summary>
        [Key]
        public int CanUrlTypeK { get; set; }
        public int CanK { get; set; }
        public int ElecK { get; set; }
        public int RaceK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string PrimaryPartyK { get; set; }
        /// <summary>
        /// Non-nullable, so every row needs a matching UrlTypeFN.
        /// </summary>
        public int UrlTypeK { get; set; }
        [Required]
        [Unicode(false)]
        public string Text { get; set; }

        [ForeignKey("ElecK,RaceK,PrimaryPartyK,CanK")]
        [InverseProperty("CanUrlTypeFRs")]
        public virtual CanF CanF { get; set; }
        [ForeignKey("UrlTypeK")]
        [InverseProperty("CanUrlTypeFRs")]
        public virtual UrlTypeFN UrlTypeKNavigation { get; set; }
    }
}
