/*
 * One translated value for a table, field, culture and object key, with flags for AI translation
 * and confirmation. The culture key is at most five non-Unicode characters, such as en-US.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class TranslationDataModel
{
	[Key]
	public int TranslationDataK { get; set; }
	public int TranslatableTableK { get; set; }
	public int TranslatableFieldK { get; set; }
	[Required]
	[StringLength(5)]
	[Unicode(false)]
	public string CultureInfoK { get; set; } = null!;
	public int? ObjectIntK { get; set; }
	public string? Value { get; set; }
	public bool IsAiTranslated { get; set; }
	public bool IsConfirmed { get; set; }
	public CultureInfoN CultureInfo { get; set; } = null!;
	public TranslatableTableModel TranslatableTable { get; set; } = null!;
}
