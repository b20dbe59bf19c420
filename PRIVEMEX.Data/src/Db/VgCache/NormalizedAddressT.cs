/*
 * Maps a normalized address string, the key, to its coordinates and parsed street, city, state and
 * zip. SearchAddressT rows refer to it only by matching the same string value.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("NormalizedAddressT")]
    public class NormalizedAddressT
    {
        [Key]
        [StringLength(150)]
        [Unicode(false)]
        public string NormalizedAddress { get; set; } = null!;
        /// <summary>
        /// Latitude and longitude are stored as text of up to 20 characters, not as numbers, so
        /// they must be parsed before any arithmetic.
        /// </summary>
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string Lat { get; set; } = null!;
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string Long { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string StreetAddress { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string City { get; set; } = null!;
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string State { get; set; } = null!;
        /// <summary>
        /// Ten characters fit a hyphenated ZIP+4 such as 12345-6789.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string Zip { get; set; } = null!;
        /// <summary>
        /// Nullable, unlike the required strings, so a row can be saved without stating match
        /// quality.
        /// </summary>
        public bool? PartialMatch { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Source { get; set; } = null!;
        /// <summary>
        /// Country and County are the only optional text columns here.
        /// </summary>
        [StringLength(10)]
        [Unicode(false)]
        public string? Country { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string? County { get; set; }
    }
}
