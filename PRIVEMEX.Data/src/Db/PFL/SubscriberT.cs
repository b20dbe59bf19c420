/*
 * Maps a subscriber keyed by email address. It holds optional name and postal fields, geocoded
 * coordinates, three district strings, a group, subscribe and unsubscribe dates, and a validity
 * flag with a reason. It also has an optional link to a HowFoundN entry through a one-byte foreign
 * key.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("SubscriberT")]
    public class SubscriberT
    {
        /// <summary>
        /// The email is the primary key, so there is one row per address. EF Core does not allow a
        /// tracked key value to change, so a new address means a new row.
        /// </summary>
        [Key]
        [StringLength(200)]
        [Unicode(false)]
        public string EmailAddress { get; set; } = null!;
        [StringLength(200)]
        [Unicode(false)]
        public string? FirstName { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? LastName { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? Address { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? City { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? State { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? Zip { get; set; }
        /// <summary>
        /// numeric(18, 6) keeps six decimal places and up to twelve integer digits, for example
        /// 38.897700.
        /// </summary>
        [Column(TypeName = "numeric(18, 6)")]
        public decimal? Latitude { get; set; }
        [Column(TypeName = "numeric(18, 6)")]
        public decimal? Longitude { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? DistCD { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? DistSD { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? DistLD { get; set; }
        /// <summary>
        /// datetime stores no offset. LastUpdated is required, while both subscription dates may be
        /// null.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime LastUpdated { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string? PFLGroup { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DateSubscribed { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DateUnsubscribed { get; set; }
        /// <summary>
        /// Required makes the column non-null despite bool?, so saving null fails at the database.
        /// </summary>
        [Required]
        public bool? IsValid { get; set; }
        [StringLength(1000)]
        [Unicode(false)]
        public string? InvaidationReason { get; set; }
        /// <summary>
        /// This is a nullable byte, matching HowFoundN.HowFoundK, so a subscriber need not
        /// reference any lookup row.
        /// </summary>
        public byte? HowFoundK { get; set; }
        [StringLength(500)]
        [Unicode(false)]
        public string? HowFoundXtra { get; set; }

        /// <summary>
        /// Pairs with HowFoundN.SubscriberTs as a single relationship.
        /// </summary>
        [ForeignKey("HowFoundK")]
        [InverseProperty("SubscriberTs")]
        public virtual HowFoundN? HowFoundKNavigation { get; set; }
    }
}
