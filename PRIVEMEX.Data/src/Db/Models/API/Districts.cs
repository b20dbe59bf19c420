/*
 * Result of a district lookup: success, status, state key, standardized address, and the matching
 * districts, each with its own races.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class Districts
{
    public bool Success { get; set; }
    public string? Status { get; set; }
    public string? StateK;
    public string? StandardizedAddress;
    public List<District> districts { get; set; }
    public Districts()
    {
        Success = false;
        districts = new List<District>();
    }
}

public class District
{
    public string? OfficeCode { get; set; }
    public int DistrictNum { get; set; }
    public string? Text { get; set; }
    public List<Race> Races { get; set; }
    public District()
    {
        Races = new List<Race>();
    }
}
