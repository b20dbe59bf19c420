/*
 * Maps the SubscriberStatusN lookup table, which pairs a byte status key with a required
 * description of up to 20 non-Unicode characters; EmailListSubscriberT stores the same byte type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("SubscriberStatusN")]
    public partial class SubscriberStatusN
    {
        [Key]
        public byte SubscriberStatusK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string Description { get; set; }
    }
}
