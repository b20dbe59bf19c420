// Stand-in for the SmartyStreets SDK (not served by the registry): the members the project calls,
// answering from the search text itself (street, city, state and ZIP read from it) with no remote
// lookup.
using PRIVEMEX.Stubs;

namespace SmartyStreets
{
    public class StaticCredentials
    {
        public StaticCredentials(string authId, string authToken)
        {
        }
    }

    public class ClientBuilder
    {
        public ClientBuilder(StaticCredentials credentials)
        {
        }

        public ClientBuilder WithLicense(List<string> licenses) => this;

        public USAutocompleteProApi.Client BuildUsAutocompleteProApiClient() => new();

        public USStreetApi.Client BuildUsStreetApiClient() => new();
    }
}

namespace SmartyStreets.USAutocompleteProApi
{
    public class Lookup
    {
        public string Search { get; set; } = "";
        public int MaxResults { get; set; } = 10;
        public Suggestion[] Result { get; set; } = [];
    }

    public class Suggestion
    {
        public string Street { get; set; } = "";
        public string City { get; set; } = "";
        public string State { get; set; } = "";
        public string ZIPCode { get; set; } = "";
    }

    public class Client
    {
        /// <summary>Suggests the address the search text spells out, or nothing when it can't be read.</summary>
        public void Send(Lookup lookup)
        {
            var address = AddressText.Parse(lookup.Search);
            lookup.Result = address is null || lookup.MaxResults < 1
                ? []
                : [new Suggestion { Street = address.Street, City = address.City, State = address.State, ZIPCode = address.Zip }];
        }
    }
}

namespace SmartyStreets.USStreetApi
{
    public class Lookup
    {
        public string Street { get; set; } = "";
        public int MaxCandidates { get; set; } = 1;
        public string MatchStrategy { get; set; } = "strict";
        public List<Candidate> Result { get; } = [];
    }

    public class Candidate
    {
        public string DeliveryLine1 { get; set; } = "";
        public Components Components { get; set; } = new();
        public Metadata Metadata { get; set; } = new();
    }

    public class Components
    {
        public string CityName { get; set; } = "";
        public string State { get; set; } = "";
        public string ZipCode { get; set; } = "";
    }

    public class Metadata
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string CountyName { get; set; } = "";
    }

    public class Client
    {
        /// <summary>Adds one candidate when the street line can be read as a full address.</summary>
        public void Send(Lookup lookup)
        {
            lookup.Result.Clear();
            var address = AddressText.Parse(lookup.Street);
            if (address is null || lookup.MaxCandidates < 1) return;
            lookup.Result.Add(new Candidate
            {
                DeliveryLine1 = address.Street,
                Components = new Components { CityName = address.City, State = address.State, ZipCode = address.Zip },
                Metadata = new Metadata { Latitude = address.Latitude, Longitude = address.Longitude, CountyName = address.County }
            });
        }
    }
}
