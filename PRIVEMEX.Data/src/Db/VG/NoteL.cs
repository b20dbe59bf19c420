/*
 * EF Core entity for NoteL rows, which attach a CultureInfoN culture and a TranslationDataT record
 * to a NoteT; NoteTextK and TranslatableTableK are plain integers here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("NoteL")]
    [Index(nameof(NoteK), Name = "IX_NoteL_NoteK")]
    [Index(nameof(CultureInfoK), nameof(NoteK), Name = "IX_UniqueNoteL", IsUnique = true)]
    public class NoteL
    {
        [Key]
        public int NoteTranslationK { get; set; }
        public int NoteK { get; set; }
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int NoteTextK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty(nameof(CultureInfoN.NoteLs))]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(NoteK))]
        [InverseProperty(nameof(NoteT.NoteLs))]
        public virtual NoteT NoteKNavigation { get; set; }
        public virtual TranslationDataT TranslationDataT { get; set; }
    }
}
