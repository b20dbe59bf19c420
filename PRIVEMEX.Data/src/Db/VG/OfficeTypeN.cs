/*
 * EF Core entity for OfficeTypeN rows, keyed by OfficeTypeK, with code, Enum and Text strings,
 * classification flags, an optional OfficeLevelN and the OfficeT rows that use this type.
 * GetCiceroDistrictType splits OfficeTypeCode into a DistrictType without touching the database.
 */
using PRIVEMEX.Data.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("OfficeTypeN")]
    public class OfficeTypeN
    {
        public OfficeTypeN()
        {
            OfficeTs = new HashSet<OfficeT>();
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
        /// OfficeLevelK is nullable, so OfficeLevelKNavigation is optional and may be null.
        /// </summary>
        public int? OfficeLevelK { get; set; }
        public bool ForPropositions { get; set; }
        public bool IsJudicial { get; set; }
        public bool IsSchool { get; set; }
        public bool? HasGeoArea { get; set; }

        [ForeignKey(nameof(OfficeLevelK))]
        [InverseProperty(nameof(OfficeLevelN.OfficeTypeNs))]
        public virtual OfficeLevelN OfficeLevelKNavigation { get; set; }
        [InverseProperty(nameof(OfficeT.OfficeTypeKNavigation))]
        public virtual ICollection<OfficeT> OfficeTs { get; set; }

        /// <summary>
        /// Derives the Cicero district type from the vote gate office type code.
        /// Can return NULL if not convertible.
        /// Example: OfficeTypeCode = NL_Senate_Upper -> District Type Name = NL_Senate, Subtype = Upper.
        /// </summary>
        public DistrictType GetCiceroDistrictType()
        {
            // Splitting at the last underscore keeps earlier underscores in Name: "A_B_C" gives
            // pos 3, Name "A_B" and SubType "C", while "X_" gives an empty SubType.
            int pos = this.OfficeTypeCode.LastIndexOf('_');
            // No underscore (pos -1) or an underscore only at index 0 returns null; a null
            // OfficeTypeCode throws NullReferenceException before this test.
            if (pos > 0)
            {
                string name = this.OfficeTypeCode.Substring(0, pos);
                string subtype = this.OfficeTypeCode.Substring(pos + 1, this.OfficeTypeCode.Length - pos - 1);
                return new DistrictType() { Name = name, SubType = subtype};
            }
            return null;
        }


    }
}
