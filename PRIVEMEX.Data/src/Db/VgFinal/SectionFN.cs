/*
 * Maps section rows with an active flag and a short Enum text. Each section owns per-culture
 * SectionL rows and CanNoteF rows, which link back through SectionKNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("SectionFN")]
    public class SectionFN
    {
        public SectionFN()
        {
            CanNoteFs = new HashSet<CanNoteF>();
            SectionLs = new HashSet<SectionL>();
        }

        [Key]
        public int SectionK { get; set; }
        /// <summary>
        /// [Required] makes the column not-null even though the property type is bool?.
        /// </summary>
        [Required]
        public bool? IsActive { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }

        [InverseProperty("SectionKNavigation")]
        public virtual ICollection<CanNoteF> CanNoteFs { get; set; }
        [InverseProperty("SectionKNavigation")]
        public virtual ICollection<SectionL> SectionLs { get; set; }
    }
}
