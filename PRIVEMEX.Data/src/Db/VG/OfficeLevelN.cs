/*
 * EF Core lookup entity keyed by OfficeLevelK with an optional Enum string, reached from
 * OfficeLevelL, OfficeT and OfficeTypeN rows through their OfficeLevelK foreign keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("OfficeLevelN")]
    public class OfficeLevelN
    {
        /// <summary>
        /// The three collections start empty so a new OfficeLevelN can take related rows before any
        /// are loaded.
        /// </summary>
        public OfficeLevelN()
        {
            OfficeLevelLs = new HashSet<OfficeLevelL>();
            OfficeTs = new HashSet<OfficeT>();
            OfficeTypeNs = new HashSet<OfficeTypeN>();
        }

        [Key]
        public int OfficeLevelK { get; set; }
        /// <summary>
        /// Enum has no Required attribute, so the column allows null.
        /// </summary>
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }

        [InverseProperty(nameof(OfficeLevelL.OfficeLevelKNavigation))]
        public virtual ICollection<OfficeLevelL> OfficeLevelLs { get; set; }
        [InverseProperty(nameof(OfficeT.OfficeLevelKNavigation))]
        public virtual ICollection<OfficeT> OfficeTs { get; set; }
        [InverseProperty(nameof(OfficeTypeN.OfficeLevelKNavigation))]
        public virtual ICollection<OfficeTypeN> OfficeTypeNs { get; set; }
    }
}
