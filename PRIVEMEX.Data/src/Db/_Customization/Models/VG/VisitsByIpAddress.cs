/*
 * Holds IP and Browser strings with an integer NumberOfOccurences count.
 */
namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public class VisitsByIpAddress
{
	public int NumberOfOccurences
	{
		get;
		set;
	}

	public string IP
	{
		get;
		set;
	}

	public string Browser
	{
		get;
		set;
	}
}
