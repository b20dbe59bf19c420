/*
    https://github.com/smartystreets/smartystreets-dotnet-sdk
*/

using PRIVEMEX.Data.Models.VgCache;
using SmartyStreets;
using SmartyStreets.USAutocompleteProApi;

namespace PRIVEMEX.Libs.Smarty
{
    /// <summary>
    /// Wraps the SmartyStreets SDK for address autocomplete and street-address normalization; both
    /// use one StaticCredentials built in the constructor, and each call builds a new client with
    /// its own license.
    /// </summary>
    public class SmartyService : ISmartyService
    {
        private const string smartyID = "YOUR_SMARTY_AUTH_ID";
        private const string smartyToken = "YOUR_SMARTY_AUTH_TOKEN";

        private readonly StaticCredentials _smartyCredentials;

        public SmartyService()
        {
            _smartyCredentials = new StaticCredentials(smartyID, smartyToken);
        }

        // USAutocompleteProApi
        public List<string> GetAddresses(string partialAddress)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this assignment applies to
            // every later connection that uses it, and it is repeated on each call.
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls12;

            List<string> result = new List<string>();

            // Returns up to 10 suggestions, each formatted 'street, city, state zip'. Any
            // exception is logged and the list collected so far is returned, so the result is
            // never null.
            var client = new ClientBuilder(_smartyCredentials).WithLicense(new List<string> { "us-autocomplete-pro-cloud" }).BuildUsAutocompleteProApiClient();

            var lookup = new Lookup();
            lookup.Search = partialAddress;
            lookup.MaxResults = 10;

            try
            {
                client.Send(lookup);

                if (lookup.Result.Count() > 0)
                {
                    foreach (var suggestion in lookup.Result)
                    {
                        result.Add($"{suggestion.Street}, {suggestion.City}, {suggestion.State} {suggestion.ZIPCode}");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, true, "Error looking auto-complete addresses");
            }

            return result;
        }

        // USStreetApi
        public NormalizedAddressModel GetNormalizedAddress(string fullAddress)
        {
            // The input is cleaned first; empty text and the three PO box spellings, matched in
            // lower case, return null before any request is sent.
            fullAddress = FormatUtil.RemoveExtraSpace(FormatUtil.RemoveControlChars(fullAddress)).Trim();
            if (string.IsNullOrEmpty(fullAddress))
            {
                return null;
            }

            if (fullAddress.ToLower().Contains("po box") || fullAddress.ToLower().Contains("p.o. box") || fullAddress.ToLower().Contains("p o box"))
            {
                return null;
            }

            var client = new ClientBuilder(_smartyCredentials).WithLicense(new List<string> { "us-rooftop-geocoding-cloud" }).BuildUsStreetApiClient();

            // Up to five candidates are requested, but only the first is mapped below.
            var lookup = new SmartyStreets.USStreetApi.Lookup
            {
                // The street value is all that is required.
                Street = fullAddress,
                MaxCandidates = 5, //Possible values: 1-5
                MatchStrategy = "enhanced" // "strict", "enhanced" (default)
            };
            NormalizedAddressModel normAddressPRIVEMEX = null;

            try
            {
                client.Send(lookup);

                if (lookup.Result.Count > 0)
                {
                    var normAddress = lookup.Result.FirstOrDefault();
                    if (normAddress != null)
                    {
                        normAddressPRIVEMEX = new NormalizedAddressModel();
                        normAddressPRIVEMEX.Source = "Smarty Streets API";
                        // Latitude and longitude are stored as strings; PartialMatch is not set
                        // here.
                        normAddressPRIVEMEX.Lat = normAddress.Metadata.Latitude.ToString();
                        normAddressPRIVEMEX.Long = normAddress.Metadata.Longitude.ToString();
                        normAddressPRIVEMEX.StreetAddress = normAddress.DeliveryLine1;
                        normAddressPRIVEMEX.City = normAddress.Components.CityName;
                        normAddressPRIVEMEX.State = normAddress.Components.State;
                        normAddressPRIVEMEX.Zip = normAddress.Components.ZipCode;
                        normAddressPRIVEMEX.County = normAddress.Metadata.CountyName;
                        // The normalized key reads 'street city, state zip', e.g. '100 Main St
                        // Austin, TX 78701'; this is the field the address cache keys its records
                        // on.
                        normAddressPRIVEMEX.NormalizedAddress = $"{normAddressPRIVEMEX.StreetAddress} {normAddressPRIVEMEX.City}, {normAddressPRIVEMEX.State} {normAddressPRIVEMEX.Zip}";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, true, "Error looking up address using Smarty Streets");
            }

            // Null when no candidate came back or the request threw; exceptions are logged, not
            // rethrown.
            return normAddressPRIVEMEX;
        }
    }
}
