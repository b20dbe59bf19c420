/*
 * Maps EmailListSubscriberUpdatePendingT, a second set of subscriber contact and district data
 * tied to one EmailListSubscriberT. It repeats most of the subscriber's columns but keeps no
 * status or per-kind update dates. A subscriber may own many such rows through its
 * EmailListSubscriberUpdatePendingTs collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailListSubscriberUpdatePendingT")]
    public partial class EmailListSubscriberUpdatePendingT
    {
        [Key]
        public int EmailListSubscriberUpdatePendingK { get; set; }
        public int EmailListSubscriberK { get; set; }
        /// <summary>
        /// EmailAddress, Address, City, StateK and Zip are required here but optional on
        /// EmailListSubscriberT. A pending row must therefore carry a full address and email, and
        /// copying in a subscriber's nulls would be rejected by the non-null columns.
        /// </summary>
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string EmailAddress { get; set; }
        [StringLength(20)]
        [Unicode(false)]
        public string EmailType { get; set; }
        /// <summary>
        /// Non-nullable ints, as on EmailListSubscriberT, so 0 is stored when no value is set.
        /// </summary>
        public int VoterK { get; set; }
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
        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string Address { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string City { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Zip { get; set; }
        [StringLength(30)]
        [Unicode(false)]
        public string PhoneNumber { get; set; }
        [StringLength(20)]
        [Unicode(false)]
        public string PhoneType { get; set; }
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
        [StringLength(100)]
        [Unicode(false)]
        public string SchoolUnifiedDistrict { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string JudicialDistrictCourt { get; set; }
        /// <summary>
        /// CreatedDate and LastModifiedDate must be set to a date inside the datetime range before
        /// saving, since a default DateTime falls outside it.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CreatedDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime LastModifiedDate { get; set; }
        [StringLength(16)]
        [Unicode(false)]
        public string SignupFormK { get; set; }
        /// <summary>
        /// Holds the CRM sync status as a plain int, as on the subscriber row.
        /// </summary>
        public int CrmSyncStatusK { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string JudicialCourtOfAppeals { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string StateBoardOfEducationDistrict { get; set; }

        /// <summary>
        /// Paired with EmailListSubscriberT.EmailListSubscriberUpdatePendingTs through
        /// EmailListSubscriberK.
        /// </summary>
        [ForeignKey(nameof(EmailListSubscriberK))]
        [InverseProperty("EmailListSubscriberUpdatePendingTs")]
        public virtual EmailListSubscriberT EmailListSubscriberKNavigation { get; set; }
    }
}
