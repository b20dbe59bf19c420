using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("EndorserStatusN")]
    public class EndorserStatusN
    {
        public EndorserStatusN()
        {
            EndorserTs = new HashSet<EndorserT>();
        }

        /// <summary>
        /// A byte key, so there can be at most 256 status values.
        /// </summary>
        [Key]
        public byte EndorserStatusK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string StatusName { get; set; }

        /// <summary>
        /// Lists every endorser holding this status; it is filled only when loaded or fixed up by
        /// EF Core.
        /// </summary>
        [InverseProperty(nameof(EndorserT.EndorserStatusKNavigation))]
        public virtual ICollection<EndorserT> EndorserTs { get; set; }
    }
}
