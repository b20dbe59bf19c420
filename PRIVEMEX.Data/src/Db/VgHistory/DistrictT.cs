/*
 * Maps DistrictT, which lists the districts attached to one voter address. Each row holds a
 * district type, subtype and value, an optional label and city, and a link back to its VoterAddrT.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("DistrictT")]
    public partial class DistrictT
    {
        /// <summary>
        /// The five [Key] columns together identify a row, so one address can carry many districts
        /// that differ in any key part. Key parts cannot be null, so the key strings need a value
        /// even without [Required].
        /// </summary>
        [Key]
        public int VoterAddrK { get; set; }
        [Key]
        [StringLength(400)]
        [Unicode(false)]
        public string DistType { get; set; }
        [Key]
        [StringLength(400)]
        [Unicode(false)]
        public string DistValue { get; set; }
        [Key]
        [StringLength(200)]
        [Unicode(false)]
        public string OtherID { get; set; }
        [Key]
        [StringLength(400)]
        [Unicode(false)]
        public string DistSubType { get; set; }
        [StringLength(500)]
        [Unicode(false)]
        public string Label { get; set; }
        [StringLength(500)]
        [Unicode(false)]
        public string City { get; set; }

        /// <summary>
        /// Linked through VoterAddrK and paired with VoterAddrT.DistrictTs, so both ends describe
        /// one relationship.
        /// </summary>
        [ForeignKey(nameof(VoterAddrK))]
        [InverseProperty("DistrictTs")]
        public virtual VoterAddrT VoterAddrKNavigation { get; set; }
    }
}
