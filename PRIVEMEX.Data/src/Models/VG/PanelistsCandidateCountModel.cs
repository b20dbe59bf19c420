/*
 * Pairs a person key with that person's candidate count.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PanelistsCandidateCountModel
{
    public int PersK { get; set; }

    public int CandidateCount { get; set; }

}
