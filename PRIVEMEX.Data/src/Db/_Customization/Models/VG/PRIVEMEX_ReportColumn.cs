/*
 * Plain property bag for column metadata keyed by ObjectId and ColumnId, with a name, a data type
 * name, a short maximum length and nullable precision and scale.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public class PRIVEMEX_ReportColumn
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

	public int ColumnId
	{
		get;
		set;
	}

	public string DataType
	{
		get;
		set;
	}

	public short MaxLength
	{
		get;
		set;
	}

	public byte? Precision
	{
		get;
		set;
	}

	public byte? Scale
	{
		get;
		set;
	}
}
