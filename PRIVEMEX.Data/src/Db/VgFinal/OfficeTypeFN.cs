/*
 * An OfficeTypeFN row is keyed by OfficeTypeK, and BallotMeasureF and RaceF rows refer to it
 * through their OfficeTypeKNavigation properties.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("OfficeTypeFN")]
    public partial class OfficeTypeFN
    {
        /// <summary>
        /// Both collections start empty, so related rows can be added before saving.
        /// </summary>
        public OfficeTypeFN()
        {
            BallotMeasureFs = new HashSet<BallotMeasureF>();
            RaceFs = new HashSet<RaceF>();
        }

        [Key]
        public int OfficeTypeK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string OfficeTypeCode { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// OfficeLevelK is a nullable byte, so it holds 0 to 255 or no value. The three flags after
        /// it are non-nullable.
        /// </summary>
        public byte? OfficeLevelK { get; set; }
        public bool ForPropositions { get; set; }
        public bool IsJudicial { get; set; }
        public bool IsSchool { get; set; }

        [InverseProperty(nameof(BallotMeasureF.OfficeTypeKNavigation))]
        public virtual ICollection<BallotMeasureF> BallotMeasureFs { get; set; }
        [InverseProperty(nameof(RaceF.OfficeTypeKNavigation))]
        public virtual ICollection<RaceF> RaceFs { get; set; }
    }
}
