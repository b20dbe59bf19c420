/*
 * Holds one email-list subscriber's contact, address, voting-district and sync data as a record,
 * so equality compares every field, including the private address value. FullAddress builds a
 * one-line address from its parts unless a non-empty value was set. NameFL and NameLF build the
 * name again on each read. AssignVotingDistricts copies district codes from a list of voting
 * districts into the matching district properties and leaves the rest unchanged.
 */
using System;
using System.Collections.Generic;
using Castle.Core.Internal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgCache;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public record EmailListSubscriberModel : IEmailListSubscriberModel
    {
        public int EmailListSubscriberK { get; set; }

        public string EmailAddress { get; set; }

        public string EmailType { get; set; }

        public int ContactID { get; set; }

        public int IndividualID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string StateK { get; set; }

        public string Zip { get; set; }

        public string PhoneNumber { get; set; }

        public string PhoneType { get; set; }

        /// <summary>
        /// Backing value for FullAddress. It is returned only when a non-empty value was set, and
        /// the getter never stores the address it builds here.
        /// </summary>
        private string _fullAddress;
        public string FullAddress
        {
            get
            {
                // When Address, City or StateK is empty the getter returns an empty string, so it
                // never builds a partial address. With Address "12 Main St", City "Springfield",
                // StateK "IL" and Zip "62701" it gives "12 Main St, Springfield, IL 62701". A null
                // Zip leaves a trailing space that Trim removes.
                if (string.IsNullOrEmpty(_fullAddress))
                {
                    if (Address.IsNullOrEmpty() || City.IsNullOrEmpty() || StateK.IsNullOrEmpty()) return "";

                    var postfixCity = City.IsNullOrEmpty() ? "" : Address.IsNullOrEmpty() ? City : ", " + City;
                    var postfixState = StateK.IsNullOrEmpty() ? "" : postfixCity.IsNullOrEmpty() ? StateK : ", " + StateK;

                    return $"{Address}{postfixCity}{postfixState} {Zip}".Trim();
                }

                return _fullAddress;
            }
            set => _fullAddress = value;
        }

        public byte SubscriberStatusK { get; set; }

        public string FederalHouseDistrict { get; set; }

        public string StateSenateDistrict { get; set; }

        public string StateHouseDistrict { get; set; }

        public string StateBoardOfEducationDistrict { get; set; }

        public string CountyDistrict { get; set; }

        public string MunicipalityDistrict { get; set; }

        public string SchoolUnifiedDistrict { get; set; }

        public string JudicialDistrictCourt { get; set; }

        public string JudicialCourtOfAppeals { get; set; }

        public string SignupFormK { get; set; }

        public NormalizedAddressModel NormalizedAddress { get; set; }

        public DateTime? LastEmailUpdateDate { get; set; }

        public DateTime? LastAddressUpdateDate { get; set; }

        public DateTime? LastOtherDataUpdateDate { get; set; }

        public DateTime? LastCrmModifiedDate { get; set; }

        /// <summary>
        /// Both timestamps default to the UTC time at which the instance is constructed, unless a
        /// value is assigned.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow;

        public DateTime LastModifiedDate { get; set; } = DateTime.UtcNow;

        public int CrmSyncStatusK { get; set; }

        public string NameFL => $"{FirstName} {LastName}".Trim();

        /// <summary>
        /// Trim only strips outer spaces, so an empty LastName still leaves a leading comma, for
        /// example ", Ann".
        /// </summary>
        public string NameLF => $"{LastName}, {FirstName}".Trim();

        public void AssignVotingDistricts(List<VotingDistrictModel> districts)
        {
            // A null or empty list changes nothing. Otherwise entries are applied in list order,
            // so a later entry for the same property overwrites an earlier one. Properties with no
            // matching entry keep their current values.
            if (districts == null || districts.Count == 0) return;

            foreach (var o in districts)
            {
                switch (o.OfficeTypeK)
                {
                    case DbEnums.OfficeType.UsCongress:
                        FederalHouseDistrict = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.StateSenate:
                        StateSenateDistrict = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.StateHouse:
                        StateHouseDistrict = o.VotingDistrict;
                        break;
                    // The three school-board types all feed SchoolUnifiedDistrict. County and
                    // countywide share CountyDistrict, and city and citywide share
                    // MunicipalityDistrict, so the last such entry in the list wins.
                    case DbEnums.OfficeType.SchoolBoard:
                    case DbEnums.OfficeType.SecondarySchoolBoard:
                    case DbEnums.OfficeType.SchoolBoardAtLarge:
                        SchoolUnifiedDistrict = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.JudicialFederal:
                        JudicialDistrictCourt = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.StateBoardOfEducation:
                        StateBoardOfEducationDistrict = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.Countywide:
                    case DbEnums.OfficeType.County:
                        CountyDistrict = o.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.Citywide:
                    case DbEnums.OfficeType.City:
                        MunicipalityDistrict = o.VotingDistrict;
                        break;
                    // State, county and city judicial offices and any unlisted office type are
                    // ignored. No case sets JudicialCourtOfAppeals.
                    case DbEnums.OfficeType.JudicialStatewide:
                    case DbEnums.OfficeType.JudicialState:
                    case DbEnums.OfficeType.JudicialCountywide:
                    case DbEnums.OfficeType.JudicialCounty:
                    case DbEnums.OfficeType.JudicialCitywide:
                    case DbEnums.OfficeType.JudicialCity:
                    default:
                        break;
                }
            }
        }
    }
}
