/*
 * Describes SQL report objects: a report with its name, display text, parameters and columns, plus
 * name/value properties. SqlReportModel.Text builds a readable title from a prefixed object name
 * when no Title is given. SqlReportParameterModel keeps int, short and byte copies of one value in
 * step. It renders that value as a quoted SQL literal or as a pipe-wrapped text, chosen by the SQL
 * type name. SqlReportProperties looks up title and description entries by case-insensitive name.
 */
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// One result column of a report object, with its position, SQL type name, and length, precision
/// and scale.
/// </summary>
public class SqlReportColumnModel
{
	public int ObjectId { get; set; }
	public string? Name { get; set; }
	public int ColumnId { get; set; }
	public string DataType { get; set; } = null!;
	public int MaxLength { get; set; }
	public int? Precision { get; set; }
	public int? Scale { get; set; }
}

public class SqlReportModel
{
	/// <summary>
	/// Text compares these against the upper-cased name, so R_ and P_ must stay upper case to
	/// match.
	/// </summary>
	public const string REPORT_PREFIX = "R_";
	public const string PARTNER_REPORT_PREFIX = "P_";
	public const string REPORT_NAME_SEPARATOR = "__";
	public const string REPORT_POSTCARD_PREFIX = "R_Postcard_";

	public string? Name { get; set; }
	public int ObjectId { get; set; }
	public string? Type { get; set; }
	public string Text
	{
		get
		{
			// A non-empty Title wins. Otherwise Name must be set, and it is trimmed,
			// prefix-checked, stripped of its prefix, and its underscores become spaces. For
			// example, r_Voter_Count gives Voter Count.
			var text = Title;
			if (string.IsNullOrEmpty(Title))
			{
				text = Name!.Trim();
				if (!(text.ToUpper().StartsWith(REPORT_PREFIX) || text.ToUpper().StartsWith(PARTNER_REPORT_PREFIX)))
					throw new Exception("Possible SQL injection attack: " + Name); // Must start with the custom prefix.

				if (text.ToUpper().StartsWith(REPORT_PREFIX))
					text = text[REPORT_PREFIX.Length..]; // Cut off the prefix
				else if (text.ToUpper().StartsWith(PARTNER_REPORT_PREFIX))
					text = text[PARTNER_REPORT_PREFIX.Length..]; // Cut off the prefix

				text = text.Replace("_", " ");
			}

			return text;
		}
	}
	public string? Title { get; set; }
	public string? Description { get; set; }
	/// <summary>
	/// Both lists start empty rather than null.
	/// </summary>
	public List<SqlReportParameterModel> Parameters { get; set; } = new();
	public List<SqlReportColumnModel> Columns { get; set; } = new();
}

/// <summary>
/// One report parameter with its SQL type and a typed value. The constants are parameter names,
/// with the @ sign included.
/// </summary>
public class SqlReportParameterModel
{
	public const string YEAR = "@YEAR";
	public const string STATE = "@STATE";
	public const string STATE_ALL = "@STATEALL"; // State where "all" is valid as a choice.
	public const string ELECTION = "@ELECTION";
	public const string ELECK_ALL = "@ELECK_ALL"; // Election with all selection.
	public const string ELECK_F = "@ELECK_F";
	public const string ELECK_F_ALL = "@ELECK_F_ALL";
	public const string PARTY = "@PARTY";
	public const string OFFICELEVEL = "@OFFICELEVEL";
	public const string OFFICE = "@OFFICE";
	public const string PERSTYPE = "@PERSTYPE";
	public const string WEIGHTK = "@WEIGHTK";
	public const string ENDORSERSTATUSK = "@ENDORSERSTATUSK";
	public const string IMPORTANCEK = "@IMPORTANCEK";
	public const string DONTYPEK = "@DONTYPEK";
	public const string PANELK = "@PANELK";
	public const string AGREEDTOBEPANELIST = "@AGREEDTOBEPANELIST";
	public const string CONTESTED = "@CONTESTED";
	public const string ISACTIVE = "@ISACTIVE";
	public const string FROMDATE = "@FROMDATE";
	public const string TODATE = "@TODATE";
	public const string DONORNAME = "@DONORNAME";
	public const string MARKETINGEVENTK = "@MARKETINGEVENTK";
    public const string PERS_RECORD_TYPEK = "@PERSRECORDTYPEK";
    public const string PERS_ACTIVE_TYPEK = "@PERSACTIVETYPEK";
    public const string STAFF_POSITION_TYPEK = "@STAFFPOSITIONTYPEK";
    public const string STAFF_ONBOARDING_STATUSK = "@STAFFONBOARDINGSTATUSK";

	/// <summary>
	/// Backing fields for a single integer seen at three widths. Each setter below rewrites all
	/// three.
	/// </summary>
	private int? _intValue;
	private short? _shortValue;
	private byte? _byteValue;

	public int ObjectId { get; set; }
	public string? Name { get; set; }
	public int ParameterId { get; set; }
	public string? DataType { get; set; }
	public short MaxLength { get; set; }
	public int? Precision { get; set; }
	public int? Scale { get; set; }

	public string? StringValue { get; set; }
	public int? IntValue
	{
		get => _intValue;
		set
		{
			_intValue = value;
			// The narrower copies are casts of the value.
			_shortValue = (short?)value;
			// In an unchecked context an out-of-range value wraps: IntValue 300 leaves ByteValue
			// 44. A null value nulls all three fields.
			_byteValue = (byte?)value;
		}
	}
	public short? ShortValue
	{
		get => _shortValue;
		set
		{
			// Widening to int is exact, while narrowing to byte wraps as in the int setter.
			_shortValue = value;
			_intValue = value;
			_byteValue = (byte?)value;
		}
	}
	public byte? ByteValue
	{
		get => _byteValue;
		set
		{
			// A byte widens exactly into both wider fields.
			_byteValue = value;
			_intValue = value;
			_shortValue = value;
		}
	}
	public DateTime? DateTimeValue { get; set; }
	public string DateTimeFormat { get; set; } = "MM/dd/yyyy";

	/// <summary>
	/// DataType must be set. int, smallint and tinyint, in any case, print the matching number, or
	/// an empty string when unset. A type containing lower-case date prints DateTimeFormat output
	/// between doubled quotes, or empty when unset. Anything else is the string between doubled
	/// quotes with each quote made four, so O'Neil gives ''O''''Neil'' and null gives ''''. The /
	/// in the format becomes the current culture's date separator.
	/// </summary>
	public string? Value
	{
		get
		{
			string value;
			if (DataType!.ToLower().Equals("int"))
				value = IntValue.ToString()!;
			else if (DataType.ToLower().Equals("smallint"))
				value = ShortValue.ToString()!;
			else if (DataType.ToLower().Equals("tinyint"))
				value = ByteValue.ToString()!;
			else if (DataType.Contains("date"))
				value = !DateTimeValue.HasValue ? "" : "''" + DateTimeValue.Value.ToString(DateTimeFormat) + "''";
			else
				value = "''" + StringValue?.Replace("'", "''''") + "''";

			return value;
		}
	}
	/// <summary>
	/// Uses the same type switch as Value, but dates and strings are wrapped in pipes with no
	/// escaping. For example, O'Neil gives |O'Neil| and a null string gives ||.
	/// </summary>
	public string? JsonValue
	{
		get
		{
			string value;
			if (DataType!.ToLower().Equals("int"))
				value = IntValue.ToString()!;
			else if (DataType.ToLower().Equals("smallint"))
				value = ShortValue.ToString()!;
			else if (DataType.ToLower().Equals("tinyint"))
				value = ByteValue.ToString()!;
			else if (DataType.Contains("date"))
				value = !DateTimeValue.HasValue ? "" : "|" + DateTimeValue.Value.ToString(DateTimeFormat) + "|";
			else
				value = "|" + StringValue + "|";

			return value;
		}
	}
	/// <summary>
	/// Removes every @ before FromCamelCase, so Name must be set.
	/// </summary>
	public string Title => Name!.Replace("@", "").FromCamelCase();
}

public class SqlReportProperties : List<SqlReportPropertyModel>
{
	public string Title => GetValue("title");
	public string Description => GetValue("description");

	/// <summary>
	/// Returns the first matching entry's Value, or an empty string when none matches. Every entry
	/// needs a non-null Name for the scan.
	/// </summary>
	private string GetValue(string name)
	{
		if (Exists(x => x.Name!.ToLower() == name.ToLower()))
			return this.Where(x => x.Name!.ToLower() == name.ToLower()).First().Value!;
		
		return "";
	}
}

/// <summary>
/// One name/value property attached to a SQL object by ObjectId.
/// </summary>
public class SqlReportPropertyModel
{
	public int ObjectId { get; set; }
	public string? Name { get; set; }
	public string? Value { get; set; }
}
