/*
 * Plain data holder for one election: key, state key, election day, text, type key and publish
 * date.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class Election
{
    public int ElecK { get; set; }
    public string? StateK { get; set; }
    public DateTime ElecDay { get; set; }
    public string? Text { get; set; }
    public string? ElecTypeK { get; set; }
    public DateTime PubDate { get; set; }
}
