/*
 * Maps a zip code within a state to one district value of a given type and subtype. Rows are
 * identified by all six columns together, so one zip appears in as many rows as it has districts.
 * Each row links to its state through StateK.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("ZipDistrictN")]
    [PrimaryKey(nameof(Zip), nameof(StateK), nameof(DistType), nameof(DistSubType), nameof(DistValue), nameof(Active))]
    public class ZipDistrictN
    {
        [Key]
        [StringLength(5)]
        [Unicode(false)]
        public string Zip { get; set; }
        [Key]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        [Key]
        [StringLength(50)]
        [Unicode(false)]
        public string DistType { get; set; }
        [Key]
        [StringLength(50)]
        [Unicode(false)]
        public string DistSubType { get; set; }
        [Key]
        [StringLength(50)]
        [Unicode(false)]
        public string DistValue { get; set; }
        /// <summary>
        /// Active is part of the key, so the same zip, state and district combination can appear
        /// once for each distinct Active value.
        /// </summary>
        [Key]
        public bool? Active { get; set; }

        /// <summary>
        /// StateK serves both as a key column and as the foreign key to StateNT.
        /// </summary>
        [ForeignKey(nameof(StateK))]
        [InverseProperty(nameof(StateNT.ZipDistrictNs))]
        public virtual StateNT StateKNavigation { get; set; }
    }
}
