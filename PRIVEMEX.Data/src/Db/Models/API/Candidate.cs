/*
 * Plain data holder for one candidate. It carries integer election, race and candidate keys, a
 * party key, name parts, links, and incumbency and winner fields. FullName and LastFirst are
 * separate settable strings and are not built from the name parts here.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class Candidate
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public int CanK { get; set; }
    public string? PartyK { get; set; }
    public string? Title { get; set; }
    public string? First { get; set; }
    public string? Last { get; set; }
    public string? Suffix { get; set; }
    public string? Grade { get; set; }
    public string? Facebook { get; set; }
    public string? Website { get; set; }
    public bool Incumbent { get; set; }
    public string? FullName { get; set; }
    public string? LastFirst { get; set; }
    public string? WinnerStatus { get; set; }
}
