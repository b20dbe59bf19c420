/*
 * Maps an address row holding a state, a full address and congressional, state senate and state
 * house district strings. Each row belongs to one PartnerItemT through the two-part key DownloadK
 * plus VoterK.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("PartnerItemAddressT")]
    public class PartnerItemAddressT
    {
        /// <summary>
        /// Has its own key, so one partner item can own several address rows.
        /// </summary>
        [Key]
        public int PartnerItemAddressK { get; set; }
        public int DownloadK { get; set; }
        public int VoterK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string State { get; set; } = null!;
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Address { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string CongressDist { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string StateSenDist { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string StateHouseDist { get; set; } = null!;

        /// <summary>
        /// The columns are listed in the order of PartnerItemT's key, DownloadK then VoterK, which
        /// the composite foreign key must follow.
        /// </summary>
        [ForeignKey("DownloadK,VoterK")]
        [InverseProperty("PartnerItemAddressTs")]
        public virtual PartnerItemT PartnerItemT { get; set; } = null!;
    }
}
