// Part of the stand-ins in stubs/: reads a one-line US address ("123 Main St, Springfield, IL 62701")
// into its parts, and gives it a position computed from them, for stand-ins of geocoding services.
using System.Text.RegularExpressions;

namespace PRIVEMEX.Stubs;

internal record AddressText(string Street, string City, string State, string Zip)
{
    private static readonly Regex StateZip = new(@"^([A-Za-z]{2})(?:\s+(\d{5})(?:-\d{4})?)?$");

    /// <summary>Null unless street, city and a two-letter state can be read; the ZIP may be missing.</summary>
    public static AddressText? Parse(string? text)
    {
        var parts = (text ?? "").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 3) return null;
        var stateZip = StateZip.Match(parts[^1]);
        if (!stateZip.Success || !char.IsDigit(parts[0][0])) return null;
        return new AddressText(parts[0], parts[^2], stateZip.Groups[1].Value.ToUpperInvariant(), stateZip.Groups[2].Value);
    }

    public string HouseNumber => Street.Split(' ')[0];
    public string StreetName => Street[HouseNumber.Length..].Trim();
    public string County => City + " County";
    public string OneLine => $"{Street}, {City}, {State} {Zip}".TrimEnd();

    /// <summary>A point inside the continental US that the same address always gets.</summary>
    public double Latitude => 25 + Hash(OneLine.ToUpperInvariant()) % 2300 / 100.0;
    public double Longitude => -(70 + Hash(OneLine.ToUpperInvariant()) / 2300 % 5000 / 100.0);

    private static long Hash(string s) => s.Aggregate(17L, (h, c) => (h * 31 + c) % 1_000_000_007);
}
