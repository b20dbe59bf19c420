/*
 * Lookup row for rating weights keyed by WeightK. VoteRatingOrganizationModel refers to it through
 * VoteRatingWeightK.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingWeightModel
    {
        [Key]
        [Required]
        public int WeightK { get; set; }
        public string Text { get; set; }
        public byte Seq { get; set; }
    }
}
