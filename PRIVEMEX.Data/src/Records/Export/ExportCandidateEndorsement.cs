/*
 * Record pairing an endorsement's type with a name, both plain strings.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateEndorsement
    {       
        public string EndorsmentType { get; set; }
        public string Name { get; set; }
    }
}
