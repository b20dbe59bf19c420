/*
 * Wraps one CandidateModel; Candidate starts as null! and must be assigned before use.
 */
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.Models.VgFinal
{

    public class PublishedCandidateModel
    {
        public CandidateModel Candidate { get; set; } = null!;
    }
}
