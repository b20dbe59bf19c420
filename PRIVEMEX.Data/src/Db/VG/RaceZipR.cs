/*
 * Maps a RaceZipR row tying a RaceT row to a zip code; the composite key, RaceK then Zip, allows
 * each pair only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("RaceZipR")]
    [PrimaryKey(nameof(RaceK), nameof(Zip))]
    public partial class RaceZipR
    {
        [Key]
        public int RaceK { get; set; }
        /// <summary>
        /// Limited to 5 characters, so 12345 fits but the ten-character 12345-6789 does not.
        /// </summary>
        [Key]
        [StringLength(5)]
        [Unicode(false)]
        public string Zip { get; set; }

        [ForeignKey(nameof(RaceK))]
        [InverseProperty("RaceZipRs")]
        public virtual RaceT RaceKNavigation { get; set; }
    }
}
