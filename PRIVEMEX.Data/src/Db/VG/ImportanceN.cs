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
    [Table("ImportanceN")]
    public class ImportanceN
    {
        public ImportanceN()
        {
            EndorserTs = new HashSet<EndorserT>();
        }

        /// <summary>
        /// A byte key, limited to 256 importance levels.
        /// </summary>
        [Key]
        public byte ImportanceK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }

        [InverseProperty(nameof(EndorserT.ImportanceKNavigation))]
        public virtual ICollection<EndorserT> EndorserTs { get; set; }
    }
}
