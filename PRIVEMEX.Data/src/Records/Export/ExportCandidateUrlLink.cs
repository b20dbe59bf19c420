/*
 * Record of one candidate link: a type name and its string value.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateUrlLink
    {

        public string TypeName { get; set; }
        public string Value { get; set; }

    }
}
