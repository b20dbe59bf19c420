/*
 * Maps an office row with display and contact strings, all required and stored as non-Unicode
 * text. Each office is linked one-to-many to PrayerCycleT rows, which reference it through their
 * nullable PFLOfficeK.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("PFLOfficeT")]
    public class PFLOfficeT
    {
        public PFLOfficeT()
        {
            // Starts the collection empty, so cycle rows can be added to a new office before it is
            // saved or loaded.
            PrayerCycleTs = new HashSet<PrayerCycleT>();
        }
        /// <summary>
        /// Integer key that PrayerCycleT.PFLOfficeK refers to.
        /// </summary>
        [Key]
        public int PFLOfficeK { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string OfficeName { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string CiceroDistrictType { get; set; } = null!;
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string CiceroTitle { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string PrayerTitleIfVacant { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string WebsiteURL { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string ContactURL { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Address { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Phone { get; set; } = null!;
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string PhotoURL { get; set; } = null!;

        /// <summary>
        /// This is the inverse of PrayerCycleT.PFLOfficeKNavigation, so EF treats both navigations
        /// as one relationship rather than two.
        /// </summary>
        [InverseProperty("PFLOfficeKNavigation")]
        public virtual ICollection<PrayerCycleT> PrayerCycleTs { get; set; }
    }
}
