/*
 * A status message and a list of races, where each Race carries its keys, position fields and
 * candidates, and exposes a text key for ordering.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class Races
{
    public string? StatusMessage { get; set; }
    public List<Race> races { get; set; }

    public Races()
    {
        races = new List<Race>();
    }
}

public class Race
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public string? PrimaryPartyK { get; set; }
    public byte OfficeLevelK { get; set; }
    public int CountyK { get; set; }
    public byte OfficeSeqK { get; set; }
    public int District { get; set; }
    public int Place { get; set; }
    public int NumInRace { get; set; }
    public string? Text { get; set; }

    public string SortKey
    {
        get { return $"{OfficeLevelK:D3}{OfficeSeqK:D3}{District:D5}{RaceK:D6}"; }
    }

    public List<Candidate> Candidates { get; set; }

    public Race()
    {
        Candidates = new List<Candidate>();
    }
}
