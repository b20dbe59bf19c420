/*
 * Holds one subscriber record with individual and contact ids, name, email, primary address, voter
 * key, partner list and create and modified dates for both the individual and the contact. Most
 * properties carry DisplayName labels from System.ComponentModel, so tools that read that
 * attribute show these labels in place of the property names. The ids and dates are nullable, so a
 * record can lack them.
 */
using System;
using System.ComponentModel;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VirtuousSubscriberModel
    {
        public int VirtuousSubscriberK { get; set; }

        /// <summary>
        /// DisplayName only supplies a label and does not change how the value is stored.
        /// </summary>
        [DisplayName("Individual Id")]
        public int? IndividualId { get; set; }

        [DisplayName("Contact Id")]
        public int? ContactId { get; set; }

        /// <summary>
        /// Fullname is stored on its own and is not built from Firstname and Lastname.
        /// </summary>
        [DisplayName("Full Name")]
        public string Fullname { get; set; }

        [DisplayName("First Name")]
        public string Firstname { get; set; }

        [DisplayName("Last Name")]
        public string Lastname { get; set; }

        [DisplayName("Email Address")]
        public string EmailAddress { get; set; }

        [DisplayName("Primary Address Label")]
        public string AddressLabel { get; set; }

        [DisplayName("Primary Address Line 1")]
        public string StreetAddress { get; set; }

        [DisplayName("Primary Address City")]
        public string City { get; set; }

        [DisplayName("Primary Address State")]
        public string State { get; set; }

        [DisplayName("Primary Address Postal")]
        public string Zip { get; set; }

        /// <summary>
        /// Unlike the other labels, this one and the partner list label are lowercase, with an
        /// underscore in the second.
        /// </summary>
        [DisplayName("voterk")]
        public int? VoterK { get; set; }

        [DisplayName("partnerk_list")]
        public string PartnerKList { get; set; }

        [DisplayName("Individual Create Date")]
        public DateTime? IndividualCreateDate { get; set; }

        [DisplayName("Individual Last Modified Date")]
        public DateTime? IndividualLastModifiedDate { get; set; }

        [DisplayName("Contact Create Date")]
        public DateTime? ContactCreateDate { get; set; }

        [DisplayName("Contact Last Modified Date")]
        public DateTime? ContactLastModifiedDate { get; set; }

        /// <summary>
        /// Carries no DisplayName, so label-reading tools show the property name itself.
        /// </summary>
        public bool HasDuplicateRecords { get; set; }
    }
}
