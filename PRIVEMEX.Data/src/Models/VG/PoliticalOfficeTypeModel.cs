/*
 * Office type lookup row with a code, an Enum, display Text, an optional default OfficeLevelK and
 * flags for geographic area, judicial and school offices; HasGeoArea starts false.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class PoliticalOfficeTypeModel
{
    public int OfficeTypeK { get; set; }
    public string? OfficeTypeCode { get; set; }
    public string? Enum { get; set; }
    public string Text { get; set; } = null!;
    public bool? HasGeoArea { get; set; } = false;
    public int? OfficeLevelK { get; set; }
    public bool IsJudicial { get; set; }
    public bool IsSchool { get; set; }
}
