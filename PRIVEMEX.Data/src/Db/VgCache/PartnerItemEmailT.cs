/*
 * Maps an email row for a partner item, with a first and last name and a one-character opt-in
 * status.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("PartnerItemEmailT")]
    public class PartnerItemEmailT
    {
        /// <summary>
        /// DownloadK, VoterK and Email together form the key, so one item can hold several emails
        /// but each address only once.
        /// </summary>
        [Key]
        public int DownloadK { get; set; }
        [Key]
        public int VoterK { get; set; }
        [Key]
        [StringLength(500)]
        [Unicode(false)]
        public string Email { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string FirstName { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string LastName { get; set; } = null!;
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string OptInStatus { get; set; } = null!;

        /// <summary>
        /// The first two key columns double as the foreign key to PartnerItemT.
        /// </summary>
        [ForeignKey("DownloadK,VoterK")]
        [InverseProperty("PartnerItemEmailTs")]
        public virtual PartnerItemT PartnerItemT { get; set; } = null!;
    }
}
