/*
 * Maps EmailListSubscriberT, the main subscriber record, which holds contact details, a status
 * byte, district names, update and CRM timestamps, and collections of child rows. Each child type
 * has a navigation back here. The InverseProperty pairs on both sides join each child type into a
 * single relationship. Three non-unique indexes back lookups by email address, by VoterK, and by
 * ContactID with IndividualID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailListSubscriberT")]
    [Index(nameof(EmailAddress), Name = "IX_EmailListSubscriberT_EmailAddress")]
    [Index(nameof(VoterK), Name = "IX_EmailListSubscriberT_VoterK")]
    [Index(nameof(ContactID), nameof(IndividualID), Name = "IX_EmailListSubscriberT_ContactID_IndividualID")]
    public partial class EmailListSubscriberT
    {
        /// <summary>
        /// Starts every collection as an empty HashSet, so children can be added to a new
        /// subscriber without null checks; EF fills these sets when related rows are loaded.
        /// </summary>
        public EmailListSubscriberT()
        {
            EmailListSubscriberMarketingEventTs = new HashSet<EmailListSubscriberMarketingEventT>();
            EmailListSubscriberPartnerRs = new HashSet<EmailListSubscriberPartnerR>();
            EmailListSubscriberPostcardMailingTs = new HashSet<EmailListSubscriberPostcardMailingT>();
            EmailListSubscriberUpdatePendingTs = new HashSet<EmailListSubscriberUpdatePendingT>();
            VisitTs = new HashSet<VisitT>();
        }

        [Key]
        public int EmailListSubscriberK { get; set; }
        /// <summary>
        /// Unlike on the pending-update table, the email address is optional here and may be null.
        /// </summary>
        [StringLength(100)]
        [Unicode(false)]
        public string EmailAddress { get; set; }
        /// <summary>
        /// VoterK, ContactID and IndividualID are non-nullable ints, so a subscriber with no
        /// matching record still stores a number, 0 unless set.
        /// </summary>
        public int VoterK { get; set; }
        /// <summary>
        /// The composite index lists ContactID first, so it serves lookups on ContactID alone or on
        /// both columns, but not on IndividualID alone.
        /// </summary>
        public int ContactID { get; set; }
        public int IndividualID { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string FirstName { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string LastName { get; set; }
        [StringLength(150)]
        [Unicode(false)]
        public string Address { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string City { get; set; }
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string Zip { get; set; }
        /// <summary>
        /// Stored as a byte, the same type as SubscriberStatusN's key, so status codes range from 0
        /// to 255.
        /// </summary>
        public byte SubscriberStatusK { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string FederalHouseDistrict { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string StateSenateDistrict { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string StateHouseDistrict { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string CountyDistrict { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string MunicipalityDistrict { get; set; }
        /// <summary>
        /// The three update dates and LastCrmModifiedDate are nullable and may stay null.
        /// CreatedDate and LastModifiedDate always need a value inside the datetime range.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? LastEmailUpdateDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? LastAddressUpdateDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? LastOtherDataUpdateDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? LastCrmModifiedDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CreatedDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime LastModifiedDate { get; set; }
        [StringLength(20)]
        [Unicode(false)]
        public string EmailType { get; set; }
        [StringLength(30)]
        [Unicode(false)]
        public string PhoneNumber { get; set; }
        [StringLength(20)]
        [Unicode(false)]
        public string PhoneType { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string SchoolUnifiedDistrict { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string JudicialDistrictCourt { get; set; }
        [StringLength(16)]
        [Unicode(false)]
        public string SignupFormK { get; set; }
        /// <summary>
        /// Holds a CRM sync status as a plain int that matches CrmSyncStatusN's key type; this
        /// class declares no navigation to that table.
        /// </summary>
        public int CrmSyncStatusK { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string JudicialCourtOfAppeals { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string StateBoardOfEducationDistrict { get; set; }

        /// <summary>
        /// Each collection names the matching navigation on its child type, so EF pairs these two
        /// ends and does not guess between relationships.
        /// </summary>
        [InverseProperty(nameof(EmailListSubscriberMarketingEventT.EmailListSubscriberKNavigation))]
        public virtual ICollection<EmailListSubscriberMarketingEventT> EmailListSubscriberMarketingEventTs { get; set; }
        [InverseProperty(nameof(EmailListSubscriberPartnerR.EmailListSubscriberKNavigation))]
        public virtual ICollection<EmailListSubscriberPartnerR> EmailListSubscriberPartnerRs { get; set; }
        [InverseProperty(nameof(EmailListSubscriberPostcardMailingT.EmailListSubscriberKNavigation))]
        public virtual ICollection<EmailListSubscriberPostcardMailingT> EmailListSubscriberPostcardMailingTs { get; set; }
        [InverseProperty(nameof(EmailListSubscriberUpdatePendingT.EmailListSubscriberKNavigation))]
        public virtual ICollection<EmailListSubscriberUpdatePendingT> EmailListSubscriberUpdatePendingTs { get; set; }
        [InverseProperty(nameof(VisitT.EmailListSubscriberKNavigation))]
        public virtual ICollection<VisitT> VisitTs { get; set; }
    }
}
