/*
 * Entity for one normalized address, with the normalized string as key. It holds coordinates,
 * street, city, state and zip, optional country and county, flags for a partial match and for
 * cache origin, and a required source label.
 */
#nullable disable
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class NormalizedAddressModel
    {
        [Key]
        [StringLength(150)]
        public string NormalizedAddress { get; set; }

        /// <summary>
        /// Latitude and longitude are kept as strings of up to 20 characters, not as numbers.
        /// </summary>
        [Required]
        [StringLength(20)]
        public string Lat { get; set; }

        [Required]
        [StringLength(20)]
        public string Long { get; set; }

        [Required]
        [StringLength(100)]
        public string StreetAddress { get; set; }

        [Required]
        [StringLength(100)]
        public string City { get; set; }

        [Required]
        [StringLength(2)]
        public string State { get; set; }

        [Required]
        [StringLength(10)]
        public string Zip { get; set; }

        [StringLength(10)]
        public string Country { get; set; }

        [StringLength(100)]
        public string County { get; set; }

        public bool PartialMatch { get; set; }

        [Required]
        [StringLength(50)]
        public string Source { get; set; }

        public bool FromCache { get; set; }
    }
}
