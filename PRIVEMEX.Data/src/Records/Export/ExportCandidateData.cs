/*
 * Record holding one candidate's main export fields, with value-based equality over all four
 * properties.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateData
    {
        public int CanK { get; set; }
        public string Name { get; set; }
        public string PoliticalSpectrumType { get; set; }
        public string ToFromCandidate { get; set; }
    }
}
