/*
 * Maps a RaceT row and its relationships: one office, an optional panel, three separate sets of
 * PersT rows and the RaceL rows per culture. The unique index over OfficeK, District,
 * DistrictSuffix, Place and PlaceSuffix means two races for one office must differ in at least one
 * of those, such as District 3 versus District 4. Saving a repeat of all five fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("RaceT")]
    [Index(nameof(OfficeK), nameof(District), nameof(DistrictSuffix), nameof(Place), nameof(PlaceSuffix), Name = "IX_RaceT_UniqueRace", IsUnique = true)]
    [Index(nameof(PanelK), Name = "idx_RaceT")]
    public partial class RaceT
    {
        /// <summary>
        /// The constructor gives every collection an empty HashSet, so code that adds to a newly
        /// built RaceT never meets a null collection.
        /// </summary>
        public RaceT()
        {
            PersTRaceKNavigations = new HashSet<PersT>();
            PersTRaceSecKNavigations = new HashSet<PersT>();
            PersTRaceWonKNavigations = new HashSet<PersT>();
            RaceLs = new HashSet<RaceL>();
        }

        [Key]
        public int RaceK { get; set; }
        public int OfficeK { get; set; }
        public int District { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string DistrictSuffix { get; set; }
        /// <summary>
        /// Place is a byte, so it holds 0 to 255.
        /// </summary>
        public byte Place { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string PlaceSuffix { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string GeoAreaName { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// Nullable, so a race may have no panel; the non-unique idx_RaceT index on this column
        /// speeds lookups of races by panel.
        /// </summary>
        public int? PanelK { get; set; }
        [StringLength(1000)]
        [Unicode(false)]
        public string OCDID { get; set; }
        public bool? IsReadyToPublish { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string VotingDistrict { get; set; }
        public bool? IsGrassroots { get; set; }
        public bool ShowRunningMates { get; set; }
        [Unicode(false)]
        public string RunningMateRaceName { get; set; }

        [ForeignKey(nameof(OfficeK))]
        [InverseProperty("RaceTs")]
        public virtual OfficeT OfficeKNavigation { get; set; }
        [ForeignKey(nameof(PanelK))]
        [InverseProperty("RaceTs")]
        public virtual PanelT PanelKNavigation { get; set; }
        /// <summary>
        /// PersT reaches RaceT through three different navigations, and each InverseProperty pairs
        /// one collection with exactly one of them so EF Core keeps the three relationships apart.
        /// </summary>
        [InverseProperty(nameof(PersT.RaceKNavigation))]
        public virtual ICollection<PersT> PersTRaceKNavigations { get; set; }
        [InverseProperty(nameof(PersT.RaceSecKNavigation))]
        public virtual ICollection<PersT> PersTRaceSecKNavigations { get; set; }
        [InverseProperty(nameof(PersT.RaceWonKNavigation))]
        public virtual ICollection<PersT> PersTRaceWonKNavigations { get; set; }
        [InverseProperty(nameof(RaceL.RaceKNavigation))]
        public virtual ICollection<RaceL> RaceLs { get; set; }

        /// <summary>
        /// NotMapped, so it is never read from or written to the database; it stays 0 unless code
        /// sets it after loading.
        /// </summary>
        [NotMapped]
        public int CandidateCount { get; set; }
    }
}
