/*
 * Maps one row per ExternalID, which is the key, so each external record has at most one override.
 * The row holds a first and last name and two photo URLs, all required non-Unicode strings with
 * fixed maximum lengths.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("OfficialDataOverride")]
    public class OfficialDataOverride
    {
        [Key]
        public int ExternalID { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string FirstName { get; set; } = null!;
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string LastName { get; set; } = null!;
        [Required]
        [StringLength(400)]
        [Unicode(false)]
        public string BadPhotoURL { get; set; } = null!;
        [Required]
        [StringLength(400)]
        [Unicode(false)]
        public string PhotoURL { get; set; } = null!;
    }
}
