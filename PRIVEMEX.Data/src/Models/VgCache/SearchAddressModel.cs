/*
 * Maps one search address string, which is the key, to its normalized address; both allow 150
 * characters, the same length as NormalizedAddressModel's key.
 */
#nullable disable
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class SearchAddressModel
    {
        [Key]
        [StringLength(150)]
        public string SearchAddress { get; set; }

        [Required]
        [StringLength(150)]
        public string NormalizedAddress { get; set; }
    }
}
