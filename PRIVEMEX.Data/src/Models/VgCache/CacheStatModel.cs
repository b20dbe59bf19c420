/*
 * Records one last-publish timestamp, stored as a datetime column, for each CacheStatK string of
 * up to 50 characters.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheStatModel
    {
        [Key]
        [StringLength(50)]
        public string CacheStatK { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime LastPublishDate { get; set; }
    }
}
