/*
 * Record for one education entry; Year is a string, so any text passes through without parsing.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateEducation
    {       
        public string InstitutionName { get; set; }
        public string InsitutionLocation { get; set; }
        public string Degree { get; set; }
        public string Year { get; set; }

    }
}
