/*
 * Joins candidate CanK to endorser EndorserK with an EndorseVal byte, plus both navigations.
 */
namespace PRIVEMEX.Data.Models.VG;

public class EndorserCandidateLink
{
    [Key]
    public int CanEndorserK { get; set; }

    public int CanK { get; set; }

    public int EndorserK { get; set; }

    public byte EndorseVal { get; set; }

    public PersonModel Candidate { get; set; }

    public EndorserModel Endorser { get; set; }
}
