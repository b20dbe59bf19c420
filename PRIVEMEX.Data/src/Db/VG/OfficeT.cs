/*
 * EF Core entity for OfficeT rows, keyed by OfficeK and tied to an ElecT, an OfficeLevelN, an
 * OfficeTypeN, a LocDistTypeN and optionally a SurveyT. It also holds collections of
 * BallotMeasureT, OfficeL and RaceT rows. The ElecT property returns the loaded ElecKNavigation
 * when present and otherwise reads the ElecT row from a new, short-lived VGContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using System.Linq;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("OfficeT")]
    [Index(nameof(ElecK), nameof(OfficeLevelK), nameof(Text), Name = "IX_OfficeT_Text_Unique", IsUnique = true)]
    public class OfficeT
    {
        public OfficeT()
        {
            BallotMeasureTs = new HashSet<BallotMeasureT>();
            OfficeLs = new HashSet<OfficeL>();
            RaceTs = new HashSet<RaceT>();
        }

        public int ElecK { get; set; }
        public int OfficeLevelK { get; set; }
        public byte OfficeSeqK { get; set; }
        [Key]
        public int OfficeK { get; set; }
        public int? SurveyK { get; set; }
        [Required]
        [StringLength(500)]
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
        /// <summary>
        /// Required makes the column non-nullable even though the property is bool?, so a null
        /// CanHaveRunoffs cannot be stored.
        /// </summary>
        [Required]
        public bool? CanHaveRunoffs { get; set; }
        public bool DisplayJudicialRating { get; set; }

        [ForeignKey(nameof(ElecK))]
        [InverseProperty(nameof(ElecT.OfficeTs))]
        public virtual ElecT ElecKNavigation { get; set; }
        [ForeignKey(nameof(LocDistTypeK))]
        [InverseProperty(nameof(LocDistTypeN.OfficeTs))]
        public virtual LocDistTypeN LocDistTypeKNavigation { get; set; }
        [ForeignKey(nameof(OfficeLevelK))]
        [InverseProperty(nameof(OfficeLevelN.OfficeTs))]
        public virtual OfficeLevelN OfficeLevelKNavigation { get; set; }
        [ForeignKey(nameof(OfficeTypeK))]
        [InverseProperty("OfficeTs")]
        public virtual OfficeTypeN OfficeTypeKNavigation { get; set; }
        [ForeignKey(nameof(SurveyK))]
        [InverseProperty(nameof(SurveyT.OfficeTs))]
        public virtual SurveyT SurveyKNavigation { get; set; }
        [InverseProperty(nameof(BallotMeasureT.OfficeKNavigation))]
        public virtual ICollection<BallotMeasureT> BallotMeasureTs { get; set; }
        [InverseProperty(nameof(OfficeL.OfficeKNavigation))]
        public virtual ICollection<OfficeL> OfficeLs { get; set; }
        [InverseProperty(nameof(RaceT.OfficeKNavigation))]
        public virtual ICollection<RaceT> RaceTs { get; set; }

       public ElecT ElecT
        {
            get
            {
                // When the navigation was not loaded, each read opens its own VGContext and
                // queries by ElecK; the result is not assigned to ElecKNavigation, so repeated
                // reads query again.
                if (ElecKNavigation == null)
                {
                    using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
                    {
                        // SingleOrDefault returns null when no ElecT has this ElecK and throws if
                        // more than one does; the context is disposed on return, so the returned
                        // ElecT is no longer tracked by it.
                        return context.ElecTs.SingleOrDefault(e => e.ElecK == ElecK);
                    }
                }
                else
                {
                    return ElecKNavigation;
                }
            }
        }

    }
}
