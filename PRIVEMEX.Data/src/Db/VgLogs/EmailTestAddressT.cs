/*
 * A list of email addresses kept for testing, each with an active flag and an optional
 * description.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailTestAddressT")]
    public class EmailTestAddressT
    {
        [Key]
        public int EmailTestAddressK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string EmailAddress { get; set; }
        /// <summary>
        /// IsActive lets an address stay in the table while it is switched off.
        /// </summary>
        public bool IsActive { get; set; }
        [Unicode(false)]
        public string Description { get; set; }
    }
}
