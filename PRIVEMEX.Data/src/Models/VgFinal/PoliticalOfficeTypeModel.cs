/*
 * Describes a political office type by key, code, enum name and display text. It also holds an
 * optional level and flags for propositions, judicial and school offices, and is exposed through
 * the PriveMexFinalOfficeTypeRecord interface.
 */
using PRIVEMEX.Data.Interfaces.VgFinal;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class PoliticalOfficeTypeModel : PriveMexFinalOfficeTypeRecord
    {
        [Key]
        public int OfficeTypeK { get; set; }

        [Required]
        [Unicode(false)]
        [StringLength(50)]
        public string OfficeTypeCode { get; set; } = null!;

        [Required]
        [Unicode(false)]
        [StringLength(50)]
        public string Enum { get; set; } = null!;

        [Required]
        [Unicode(false)]
        [StringLength(100)]
        public string Text { get; set; } = null!;

        /// <summary>
        /// This is a nullable byte, so the level is absent or a value from 0 to 255.
        /// </summary>
        public byte? OfficeLevelK { get; set; }
        public bool ForPropositions { get; set; }
        public bool IsJudicial { get; set; }
        public bool IsSchool { get; set; }
    }
}
