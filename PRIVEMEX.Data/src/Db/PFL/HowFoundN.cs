/*
 * Maps a lookup table where each row has short non-Unicode text, a sort order and an active flag,
 * and many SubscriberT rows can point to it through HowFoundK.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("HowFoundN")]
    public class HowFoundN
    {
        public HowFoundN()
        {
            SubscriberTs = new HashSet<SubscriberT>();
        }

        [Key]
        public byte HowFoundK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string Text { get; set; } = null!;
        public byte Sort { get; set; }
        /// <summary>
        /// Required makes the column non-null even though the property type allows null.
        /// </summary>
        [Required]
        public bool? IsActive { get; set; }

        [InverseProperty("HowFoundKNavigation")]
        public virtual ICollection<SubscriberT> SubscriberTs { get; set; }
    }
}
