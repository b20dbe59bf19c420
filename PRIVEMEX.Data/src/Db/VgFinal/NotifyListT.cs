/*
 * A standalone row that pairs a PartnerK and a 2-character StateK with an email address, with no
 * navigations.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("NotifyListT")]
    public partial class NotifyListT
    {
        [Key]
        public int TheKey { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        /// <summary>
        /// No unique index covers these columns, so the same PartnerK, StateK and Email may be
        /// stored more than once.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Email { get; set; }
    }
}
