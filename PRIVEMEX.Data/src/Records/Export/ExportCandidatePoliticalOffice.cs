/*
 * Record of one office held; Years is a string rather than a numeric range.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidatePoliticalOffice
    {
        public string Position { get; set; }
        public string Years { get; set; }       
    }
}
