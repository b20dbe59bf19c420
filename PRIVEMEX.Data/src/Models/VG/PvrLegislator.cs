/*
 * Legislator key and last-first name with value equality, so instances compare and deduplicate by
 * content.
 */
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VG;

public class PvrLegislator : IEquatable<PvrLegislator>
{
    public int LegislatorPersK { get; set; }
    public string? LegislatorLastFirst { get; set; }

    /// <summary>
    /// Two instances are equal when both key and name match; names compare case-sensitively, and
    /// two null names count as equal.
    /// </summary>
    public bool Equals(PvrLegislator? other)
    {
        if (other == null) return false;

        if (ReferenceEquals(this, other))
            return true;

        return LegislatorPersK.Equals(other.LegislatorPersK)
            && string.Equals(LegislatorLastFirst, other.LegislatorLastFirst);
    }

    /// <summary>
    /// XORs hashes of the same two fields that Equals compares; a null name contributes 0.
    /// </summary>
    public override int GetHashCode()
    {
        int hashLegislatorLastFirst = LegislatorLastFirst == null ?
            0 :
            LegislatorLastFirst.GetDeterministicHashCode();

        int hashLegislatorPersK = LegislatorPersK.GetDeterministicHashCode();

        return hashLegislatorLastFirst ^ hashLegislatorPersK;
    }
}
