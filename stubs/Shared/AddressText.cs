// Part of the stand-ins in stubs/: reads a one-line US address ("123 Main St, Springfield, IL 62701")
// into its parts, and gives it a position computed from them, for stand-ins of geocoding services.
// The position carries the state (each state has its own band of latitude), so services that are
// asked by position only can tell the state back (StateAt) and number districts from it.
using System.Text.RegularExpressions;

namespace PRIVEMEX.Stubs;

internal record UsState(string Code, string Name, string Fips);

internal record AddressText(string Street, string City, string State, string Zip)
{
    private static readonly Regex StateZip = new(@"^([A-Za-z][A-Za-z .]*?)(?:\s+(\d{5})(?:-?\d{4})?)?$");
    private static readonly Regex ZipOnly = new(@"^\d{5}(?:-?\d{4})?$");
    private static readonly Regex UnitPart = new(@"\s+(?:#\s*|(?:apt|apartment|unit|ste|suite)\.?\s+#?)(\w*\d\w*|[A-Za-z])$", RegexOptions.IgnoreCase);

    public static readonly UsState[] States =
    [
        new("AL", "Alabama", "01"), new("AK", "Alaska", "02"), new("AZ", "Arizona", "04"), new("AR", "Arkansas", "05"),
        new("CA", "California", "06"), new("CO", "Colorado", "08"), new("CT", "Connecticut", "09"), new("DE", "Delaware", "10"),
        new("DC", "District of Columbia", "11"), new("FL", "Florida", "12"), new("GA", "Georgia", "13"), new("HI", "Hawaii", "15"),
        new("ID", "Idaho", "16"), new("IL", "Illinois", "17"), new("IN", "Indiana", "18"), new("IA", "Iowa", "19"),
        new("KS", "Kansas", "20"), new("KY", "Kentucky", "21"), new("LA", "Louisiana", "22"), new("ME", "Maine", "23"),
        new("MD", "Maryland", "24"), new("MA", "Massachusetts", "25"), new("MI", "Michigan", "26"), new("MN", "Minnesota", "27"),
        new("MS", "Mississippi", "28"), new("MO", "Missouri", "29"), new("MT", "Montana", "30"), new("NE", "Nebraska", "31"),
        new("NV", "Nevada", "32"), new("NH", "New Hampshire", "33"), new("NJ", "New Jersey", "34"), new("NM", "New Mexico", "35"),
        new("NY", "New York", "36"), new("NC", "North Carolina", "37"), new("ND", "North Dakota", "38"), new("OH", "Ohio", "39"),
        new("OK", "Oklahoma", "40"), new("OR", "Oregon", "41"), new("PA", "Pennsylvania", "42"), new("RI", "Rhode Island", "44"),
        new("SC", "South Carolina", "45"), new("SD", "South Dakota", "46"), new("TN", "Tennessee", "47"), new("TX", "Texas", "48"),
        new("UT", "Utah", "49"), new("VT", "Vermont", "50"), new("VA", "Virginia", "51"), new("WA", "Washington", "53"),
        new("WV", "West Virginia", "54"), new("WI", "Wisconsin", "55"), new("WY", "Wyoming", "56"),
    ];

    /// <summary>
    /// Null unless a street starting with its number, a city and a US state (code or name) can be
    /// read; the ZIP may be missing. "Street, City, ST 12345", "Street, City, ST, 12345" and a
    /// trailing ", USA" are read alike.
    /// </summary>
    public static AddressText? Parse(string? text)
    {
        var parts = (text ?? "").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).ToList();
        if (parts.Count > 0 && parts[^1].ToUpperInvariant() is "USA" or "US" or "UNITED STATES") parts.RemoveAt(parts.Count - 1);
        if (parts.Count > 3 && ZipOnly.IsMatch(parts[^1]))
        {
            parts[^2] += " " + parts[^1];
            parts.RemoveAt(parts.Count - 1);
        }
        if (parts.Count < 3) return null;
        var stateZip = StateZip.Match(parts[^1]);
        if (!stateZip.Success || !char.IsDigit(parts[0][0])) return null;
        var state = FindState(stateZip.Groups[1].Value);
        if (state is null) return null;
        var street = Regex.Replace(parts[0], @"\s+", " ");
        return new AddressText(street, parts[^2], state.Code, stateZip.Groups[2].Value);
    }

    public static UsState? FindState(string codeOrName) =>
        States.FirstOrDefault(s => s.Code.Equals(codeOrName.Trim(), StringComparison.OrdinalIgnoreCase) || s.Name.Equals(codeOrName.Trim(), StringComparison.OrdinalIgnoreCase));

    public UsState UsState => FindState(State)!;
    public string HouseNumber => Street.Split(' ')[0];
    public string StreetName => StreetLine[HouseNumber.Length..].Trim();
    /// <summary>The apartment/suite/unit number the street line ends with, or null.</summary>
    public string? Unit => UnitPart.Match(Street) is { Success: true } m ? m.Groups[1].Value : null;
    /// <summary>The street line without its unit.</summary>
    public string StreetLine => UnitPart.Replace(Street, "");
    public string County => City + " County";
    public string OneLine => $"{Street}, {City}, {State} {Zip}".TrimEnd();

    /// <summary>
    /// A point inside the state's band of latitude that the same address always gets, to seven
    /// decimals as geocoders give it.
    /// </summary>
    public double Latitude => PointIn(UsState, Hash(OneLine.ToUpperInvariant())).Latitude;
    public double Longitude => PointIn(UsState, Hash(OneLine.ToUpperInvariant())).Longitude;

    /// <summary>A point inside the state's band of latitude, picked by the number.</summary>
    public static (double Latitude, double Longitude) PointIn(UsState state, long number) =>
        (Math.Round(24 + Array.IndexOf(States, state) * 0.5 + 0.05 + number % 3500 / 10000.0, 7), Math.Round(-(70 + number / 3500 % 5000 / 100.0), 7));

    /// <summary>The state whose band holds the position, or null outside every band.</summary>
    public static UsState? StateAt(double latitude, double longitude)
    {
        var index = (int)Math.Floor((latitude - 24) / 0.5);
        if (index < 0 || index >= States.Length || latitude - 24 - index * 0.5 < 0.049 || longitude > -70 || longitude < -120) return null;
        return States[index];
    }

    /// <summary>A district number from 1 to count for a position; each layer passes its own count.</summary>
    public static int DistrictAt(double latitude, double longitude, int count) =>
        (int)(1 + (long)Math.Round(Math.Abs(latitude) * 10000 + Math.Abs(longitude) * 100) % count);

    public int District(int count) => DistrictAt(Latitude, Longitude, count);

    /// <summary>A number that the same text always gets.</summary>
    public static long Hash(string s) => s.Aggregate(17L, (h, c) => (h * 31 + c) % 1_000_000_007);
}
