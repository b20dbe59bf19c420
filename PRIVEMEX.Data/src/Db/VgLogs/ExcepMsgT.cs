/*
 * A table of exception messages keyed by a short string code, with the text that ExcepT rows can
 * point to.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("ExcepMsgT")]
    public class ExcepMsgT
    {
        public ExcepMsgT()
        {
            ExcepTs = new HashSet<ExcepT>();
        }

        /// <summary>
        /// The key is a string of up to 20 non-Unicode characters, not a generated number, so each
        /// new row must supply its own unique code.
        /// </summary>
        [Key]
        [StringLength(20)]
        [Unicode(false)]
        public string ExcepMsgK { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Text { get; set; }

        /// <summary>
        /// This is the inverse of ExcepT.ExcepMsgKNavigation.
        /// </summary>
        [InverseProperty(nameof(ExcepT.ExcepMsgKNavigation))]
        public virtual ICollection<ExcepT> ExcepTs { get; set; }
    }
}
