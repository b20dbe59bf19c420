/*
 * Record of one job held: institution, title and a free-text span of years.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateVocation
    {       
        public string InstitutionName { get; set; }
        public string Title { get; set; }
        public string Years { get; set; }
    }
}
