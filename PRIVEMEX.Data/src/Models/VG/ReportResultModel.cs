/*
 * Entity Framework row for one report run, with the person key, run time, parameter and data
 * strings, result table name and partner key. The text columns are non-Unicode.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class ReportResultModel
{
	[Key]
	public int ReportResultK { get; set; }
	public int PersK { get; set; }
	/// <summary>
	/// Mapped to the SQL datetime type and nullable, so a row may have no run time.
	/// </summary>
	[Column(TypeName = "datetime")]
	public DateTime? RunDateTime { get; set; }
	[Unicode(false)]
	public string? ReportParameters { get; set; }
	[Unicode(false)]
	public string? ReportData { get; set; }
	[Unicode(false)]
	public string ReportTableName { get; set; } = null!;
	public string? PartnerK { get; set; }

	public PersonModel? Person { get; set; }
}
