/*
 * Maps one search address string, the key, to a normalized address string. Different search
 * strings may share the same normalized value.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("SearchAddressT")]
    public class SearchAddressT
    {
        [Key]
        [StringLength(150)]
        [Unicode(false)]
        public string SearchAddress { get; set; } = null!;
        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string NormalizedAddress { get; set; } = null!;
    }
}
