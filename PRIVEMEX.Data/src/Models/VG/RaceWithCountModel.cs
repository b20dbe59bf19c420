/*
 * Pairs a race key and an optional race record with a candidate count.
 */
namespace PRIVEMEX.Data.Models.VG;

public class RaceWithCountModel
{
	public int RaceK { get; set; }
	public RaceModel? Race { get; set; }
	public int CandidateCount { get; set; }
}
