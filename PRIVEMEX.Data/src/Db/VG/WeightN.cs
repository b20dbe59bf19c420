/*
 * A lookup table of weights that question rows reference, with display text capped at 50
 * non-Unicode characters.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("WeightN")]
    public class WeightN
    {
        public WeightN()
        {
            QuesTs = new HashSet<QuesT>();
        }

        [Key]
        public int WeightK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }

        /// <summary>
        /// This is the inverse of QuesT.WeightKNavigation, listing the questions that use this
        /// weight.
        /// </summary>
        [InverseProperty(nameof(QuesT.WeightKNavigation))]
        public virtual ICollection<QuesT> QuesTs { get; set; }
    }
}
