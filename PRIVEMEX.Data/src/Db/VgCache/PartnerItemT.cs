/*
 * Maps one item of a partner download, keyed by DownloadK and VoterK, with last-visit text and an
 * IP address. Each item belongs to one PartnerDownloadT and owns any number of address and email
 * rows, which point back through the same two columns.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("PartnerItemT")]
    public class PartnerItemT
    {
        /// <summary>
        /// Both child collections start empty, so rows can be attached to a new item before saving.
        /// </summary>
        public PartnerItemT()
        {
            PartnerItemAddressTs = new HashSet<PartnerItemAddressT>();
            PartnerItemEmailTs = new HashSet<PartnerItemEmailT>();
        }
        [Key]
        public int DownloadK { get; set; }
        [Key]
        public int VoterK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string LastVisit { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string IPAddress { get; set; } = null!;

        /// <summary>
        /// DownloadK is both part of this key and the foreign key to PartnerDownloadT.
        /// </summary>
        [ForeignKey("DownloadK")]
        [InverseProperty("PartnerItemTs")]
        public virtual PartnerDownloadT DownloadKNavigation { get; set; } = null!;
        [InverseProperty("PartnerItemT")]
        public virtual ICollection<PartnerItemAddressT> PartnerItemAddressTs { get; set; }
        [InverseProperty("PartnerItemT")]
        public virtual ICollection<PartnerItemEmailT> PartnerItemEmailTs { get; set; }
    }
}
