/*
 * Stores a voting-district suffix text with an integer ProcessOrder and a creation stamp. The key
 * property carries no [Key] attribute, and Text is required with no length limit.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG
{
    public class VotingDistrictSuffixModel
    {
        public int VotingDistrictSuffixK { get; set; }

        [Required]
        [Unicode(false)]
        public string Text { get; set; }
        public int ProcessOrder { get; set; }

        public int CreatedBy { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }
    }
}
