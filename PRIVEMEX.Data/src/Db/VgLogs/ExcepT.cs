/*
 * One known exception, identified by an int key and described by a signature, a note and an
 * optional message code. Logged errors point back to it through LogErrorT. A flag records whether
 * the webmaster should be notified.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("ExcepT")]
    public class ExcepT
    {
        public ExcepT()
        {
            LogErrorTs = new HashSet<LogErrorT>();
        }

        /// <summary>
        /// Signature is Required but not a key and not indexed in this class, so nothing here stops
        /// two rows from sharing one.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Signature { get; set; }
        [Key]
        public int ExcepK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Note { get; set; }
        /// <summary>
        /// ExcepMsgK is nullable, so an exception may exist without a linked message.
        /// </summary>
        [StringLength(20)]
        [Unicode(false)]
        public string ExcepMsgK { get; set; }
        public bool DoNotifyWebmaster { get; set; }

        [ForeignKey(nameof(ExcepMsgK))]
        [InverseProperty(nameof(ExcepMsgT.ExcepTs))]
        public virtual ExcepMsgT ExcepMsgKNavigation { get; set; }
        /// <summary>
        /// This pairs with LogErrorT.ExcepKNavigation.
        /// </summary>
        [InverseProperty(nameof(LogErrorT.ExcepKNavigation))]
        public virtual ICollection<LogErrorT> LogErrorTs { get; set; }
    }
}
