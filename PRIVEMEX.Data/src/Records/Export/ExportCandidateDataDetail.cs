/*
 * Record carrying one candidate detail as three plain strings, compared by value.
 */
namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateDataDetail
    {       
        public string DetailType { get; set; }     
        public string Direction { get; set; }      
        public string Name { get; set; }
    }
}
