/*
 * Lookup row for a table whose fields can be translated, with a table name of up to 100 characters
 * and a 50-character enum name.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class TranslatableTableModel
{
	[Key]
	public int TranslatableTableK { get; set; }
	[Required]
	[StringLength(100)]
	public string TableName { get; set; } = null!;
	[Required]
	[StringLength(50)]
	public string Enum { get; set; } = null!;
}
