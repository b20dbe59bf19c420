/*
 * Lookup row for ballot measure note types, holding a display text and an enum name, each required
 * and capped at 50 non-Unicode characters.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureNoteTypeModel
    {
        [Key]
        public int BallotMeasureNoteTypeK { get; set; }
        [Required, StringLength(50), Unicode(false)]
        public string Text { get; set; }
        [Required, StringLength(50), Unicode(false)]
        public string Enum { get; set; }
    }
}
