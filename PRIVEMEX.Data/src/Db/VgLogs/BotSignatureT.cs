/*
 * A set of bot signatures, each stored as its own key, so duplicates cannot be inserted.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("BotSignatureT")]
    public class BotSignatureT
    {
        /// <summary>
        /// The signature is the whole key, at most 500 non-Unicode characters.
        /// </summary>
        [Key]
        [StringLength(500)]
        [Unicode(false)]
        public string Signature { get; set; }
    }
}
