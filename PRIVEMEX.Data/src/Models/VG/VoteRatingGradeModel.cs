/*
 * Lookup row pairing a byte grade key with display text of up to 10 characters. VoteRatingScoreSet
 * uses the key itself as the grade's percent.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingGradeModel
    {
        public byte VRatingGradeK { get; set; }
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string Text { get; set; }
    }
}
