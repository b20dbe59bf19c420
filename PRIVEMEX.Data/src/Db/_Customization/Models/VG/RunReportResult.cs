/*
 * Holds one string property, ReportData, and nothing else.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public class RunReportResult
{
	public string ReportData
	{
		get;
		set;
	}
}
