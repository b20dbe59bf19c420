/*
 * Holds one office type's key, code, display text, optional office level and flags for judicial,
 * school and proposition use, extending the base final office type record.
 */
using PRIVEMEX.Data.Interfaces.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal;

public record VgFinalOfficeTypeRecord : PriveMexFinalOfficeTypeRecord
{
    public int OfficeTypeK { get; set; }
    public string OfficeTypeCode { get; set; }
    public string Text { get; set; }
    public byte? OfficeLevelK { get; set; }
    public bool ForPropositions { get; set; }
    public bool IsJudicial { get; set; }
    public bool IsSchool { get; set; }
}
