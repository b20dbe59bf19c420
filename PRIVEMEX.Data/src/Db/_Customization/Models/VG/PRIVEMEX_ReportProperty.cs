/*
 * Plain property bag holding one Name and string Value pair attached to an integer ObjectId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public class PRIVEMEX_ReportProperty
{
	public int ObjectId
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public string Value
	{
		get;
		set;
	}
}
