/*
 * Holds a pending update to an email list subscriber, with contact, address, phone and district
 * fields, and it serves as an IEmailListSubscriberModel. FullAddress falls back to a string built
 * from the address parts, and NameFL and NameLF join the first and last names.
 * AssignVotingDistricts copies district codes from a list of VotingDistrictModel into the district
 * properties by office type.
 */
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Libs;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class EmailListSubscriberUpdatePendingModel : IEmailListSubscriberModel
    {
        public int EmailListSubscriberUpdatePendingK { get; set; }

        public int EmailListSubscriberK { get; set; }

        public string EmailAddress { get; set; }

        public string EmailType { get; set; }

        public int ContactID { get; set; }

        public int IndividualID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Backing field for FullAddress; null or empty means the address is built from its parts
        /// on each read.
        /// </summary>
        private string _fullAddress;
        public string FullAddress
        {
            get
            {
                // With Address "1 Main St", City "Reno", StateK "NV" and Zip "89501" this returns
                // "1 Main St, Reno, NV 89501"; null parts render as empty text. Setting null or ""
                // brings the built form back.
                if (string.IsNullOrEmpty(this._fullAddress))
                {
                    return $"{this.Address}, {this.City}, {this.StateK} {this.Zip}";
                }
                return this._fullAddress;
            }
            set
            {
                this._fullAddress = value;
            }
        }

        public string Address { get; set; }

        public string City { get; set; }

        public string StateK { get; set; }

        public string Zip { get; set; }

        public string PhoneNumber { get; set; }

        public string PhoneType { get; set; }

        public string FederalHouseDistrict { get; set; }

        public string StateSenateDistrict { get; set; }

        public string StateHouseDistrict { get; set; }

        public string CountyDistrict { get; set; }

        public string MunicipalityDistrict { get; set; }

        public string SchoolUnifiedDistrict { get; set; }

        public string StateBoardOfEducationDistrict { get; set; }

        public string JudicialDistrictCourt { get; set; }

        public string JudicialCourtOfAppeals { get; set; }

        public NormalizedAddressModel NormalizedAddress { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime LastModifiedDate { get; set; }

        public string SignupFormK { get; set; }

        public int CrmSyncStatusK { get; set; }

        /// <summary>
        /// Virtual, so EF Core can lazy-load it when proxies are turned on.
        /// </summary>
        public virtual EmailListSubscriberModel EmailListSubscriber { get; set; }

        public string NameFL
        {
            get
            {
                // Trim drops the gap when a part is missing: a null FirstName with LastName
                // "Smith" gives " Smith", trimmed to "Smith".
                return (this.FirstName + " " + this.LastName).Trim();
            }
        }

        public string NameLF
        {
            get
            {
                // Trim removes only spaces, so an empty FirstName with LastName "Smith" gives
                // "Smith," with the comma kept.
                return (this.LastName + ", " + this.FirstName).Trim();
            }
        }

        /// <summary>
        /// A null or empty list returns at once and leaves every district property unchanged.
        /// Districts whose office type is not listed below leave the object as it is.
        /// </summary>
        public void AssignVotingDistricts(List<VotingDistrictModel> districts)
        {
            if (districts == null || districts.Count == 0) return;

            // Iterate through districts to determine which properties to set
            foreach (var district in districts)
            {
                // Each match overwrites its property, so when the list holds two districts mapping
                // to one property, such as County and Countywide, the later one in the list wins.
                switch (district.OfficeTypeK)
                {
                    // US Congress
                    case DbEnums.OfficeType.UsCongress:
                        this.FederalHouseDistrict = district.VotingDistrict;
                        break;
                    // State Senate
                    case DbEnums.OfficeType.StateSenate:
                        this.StateSenateDistrict = district.VotingDistrict;
                        break;
                    // State House
                    case DbEnums.OfficeType.StateHouse:
                        this.StateHouseDistrict = district.VotingDistrict;
                        break;
                    // School Board
                    case DbEnums.OfficeType.SchoolBoard:
                    case DbEnums.OfficeType.SecondarySchoolBoard:
                    case DbEnums.OfficeType.SchoolBoardAtLarge:
                        // All three school board types share this one property.
                        this.SchoolUnifiedDistrict = district.VotingDistrict;
                        break;
                    // State Board of Education
                    case DbEnums.OfficeType.StateBoardOfEducation:
                        this.StateBoardOfEducationDistrict = district.VotingDistrict;
                        break;
                    // County and/or City
                    case DbEnums.OfficeType.Countywide:
                    case DbEnums.OfficeType.County:
                        this.CountyDistrict = district.VotingDistrict;
                        break;
                    // Municipality
                    case DbEnums.OfficeType.Citywide:
                    case DbEnums.OfficeType.City:
                        this.MunicipalityDistrict = district.VotingDistrict;
                        break;
                    case DbEnums.OfficeType.JudicialFederal:
                    case DbEnums.OfficeType.JudicialStatewide:
                        // Federal and statewide judicial districts both land in
                        // JudicialDistrictCourt; nothing here sets JudicialCourtOfAppeals.
                        this.JudicialDistrictCourt = district.VotingDistrict;
                        break;
                    // Ignored voting districts for now
                    case DbEnums.OfficeType.JudicialState:
                    case DbEnums.OfficeType.JudicialCountywide:
                    case DbEnums.OfficeType.JudicialCounty:
                    case DbEnums.OfficeType.JudicialCitywide:
                    case DbEnums.OfficeType.JudicialCity:
                        break;
                }
            }
        }
    }
}
