/*
 * Plain property bag pairing Name and Type strings with an integer ObjectId.
 */
namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public class PRIVEMEX_Report
{
	public string Name
	{
		get;
		set;
	}

	public int ObjectId
	{
		get;
		set;
	}

	public string Type
	{
		get;
		set;
	}
}
