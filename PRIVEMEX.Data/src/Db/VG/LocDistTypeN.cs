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
    [Table("LocDistTypeN")]
    public class LocDistTypeN
    {
        public LocDistTypeN()
        {
            OfficeTs = new HashSet<OfficeT>();
        }

        /// <summary>
        /// The key is a single varchar character, so there can be only a small number of district
        /// types.
        /// </summary>
        [Key]
        [StringLength(1)]
        [Unicode(false)]
        public string LocDistTypeK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string MoreInfo { get; set; }

        /// <summary>
        /// Offices that use this district type.
        /// </summary>
        [InverseProperty(nameof(OfficeT.LocDistTypeKNavigation))]
        public virtual ICollection<OfficeT> OfficeTs { get; set; }
    }
}
