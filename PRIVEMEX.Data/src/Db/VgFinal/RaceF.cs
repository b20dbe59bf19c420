/*
 * Maps a race row identified by election, race and primary party keys, carrying office, district
 * and display settings. Each race belongs to one ElecF, one OfficeTypeFN and one PartyFN. It owns
 * CanF rows and RaceL rows, and RaceL joins back on all three key columns. An extra index on
 * office level and election supports lookups that filter by both.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("RaceF")]
    [Microsoft.EntityFrameworkCore.Index("OfficeLevelK", "ElecK", Name = "IX_RaceF_OfficeLevelK_ElecK")]
    public class RaceF
    {
        /// <summary>
        /// Both child collections start empty, so a new race can take children without a null
        /// check.
        /// </summary>
        public RaceF()
        {
            CanFs = new HashSet<CanF>();
            RaceLs = new HashSet<RaceL>();
        }

        [Key]
        public int ElecK { get; set; }
        [Key]
        public int RaceK { get; set; }
        /// <summary>
        /// PrimaryPartyK is part of the key, so the same race number in one election can have one
        /// row per primary party.
        /// </summary>
        [Key]
        [StringLength(20)]
        [Unicode(false)]
        public string PrimaryPartyK { get; set; }
        /// <summary>
        /// These byte properties hold only values from 0 to 255.
        /// </summary>
        public byte OfficeLevelK { get; set; }
        public byte OfficeSeqK { get; set; }
        public int District { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string DistrictSuffix { get; set; }
        public byte Place { get; set; }
        public byte NumInRace { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Text { get; set; }
        public int OfficeTypeK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string LocMatchCode { get; set; }
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string LocDistTypeK { get; set; }
        public bool DisplayJudicialRating { get; set; }
        [StringLength(500)]
        [Unicode(false)]
        public string OCDID { get; set; }
        [StringLength(2000)]
        [Unicode(false)]
        public string RaceAlert { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string VotingDistrict { get; set; }
        [Unicode(false)]
        public string OfficeLevelAlert { get; set; }
        /// <summary>
        /// [Required] makes the column not-null even though the property type allows null.
        /// </summary>
        [Required]
        public bool? IsReadyToPublish { get; set; }
        public bool ShowRunningMates { get; set; }
        [Required]
        [Unicode(false)]
        public string RunningMateRaceName { get; set; }

        [ForeignKey("ElecK")]
        [InverseProperty("RaceFs")]
        public virtual ElecF ElecKNavigation { get; set; }
        [ForeignKey("OfficeTypeK")]
        [InverseProperty("RaceFs")]
        public virtual OfficeTypeFN OfficeTypeKNavigation { get; set; }
        [ForeignKey("PrimaryPartyK")]
        [InverseProperty("RaceFs")]
        public virtual PartyFN PrimaryPartyKNavigation { get; set; }
        [InverseProperty("RaceF")]
        public virtual ICollection<CanF> CanFs { get; set; }
        [InverseProperty("RaceF")]
        public virtual ICollection<RaceL> RaceLs { get; set; }
    }
}
