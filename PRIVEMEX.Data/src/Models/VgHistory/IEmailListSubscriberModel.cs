/*
 * Describes an email-list subscriber record: identifiers, name, email and phone details, address
 * parts, creation and modification timestamps, a sync status key and a set of district strings.
 * Every member is settable except NameFL. AssignVotingDistricts is the only method, and it takes a
 * list of VotingDistrictModel values.
 */
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public interface IEmailListSubscriberModel
    {
        int EmailListSubscriberK { get; set; }
        string Address { get; set; }
        string City { get; set; }
        int ContactID { get; set; }
        string CountyDistrict { get; set; }
        DateTime CreatedDate { get; set; }
        int CrmSyncStatusK { get; set; }
        string EmailAddress { get; set; }
        string EmailType { get; set; }
        string FederalHouseDistrict { get; set; }
        string FirstName { get; set; }
        string FullAddress { get; set; }
        int IndividualID { get; set; }
        string JudicialCourtOfAppeals { get; set; }
        string JudicialDistrictCourt { get; set; }
        DateTime LastModifiedDate { get; set; }
        string LastName { get; set; }
        string MunicipalityDistrict { get; set; }
        string PhoneNumber { get; set; }
        string PhoneType { get; set; }
        string SchoolUnifiedDistrict { get; set; }
        string SignupFormK { get; set; }
        string StateHouseDistrict { get; set; }
        string StateK { get; set; }
        string StateSenateDistrict { get; set; }
        string StateBoardOfEducationDistrict { get; set; }
        string Zip { get; set; }

        /// <summary>
        /// Get-only, so callers cannot assign it and its value comes from the implementing type.
        /// </summary>
        string NameFL { get; }

        /// <summary>
        /// Takes the whole district list in one call and returns nothing, so its results show only
        /// as side effects.
        /// </summary>
        void AssignVotingDistricts(List<VotingDistrictModel> districts);

    }
}
