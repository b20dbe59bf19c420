/*
 * Names one field, up to 100 characters, within the translatable table identified by
 * TranslatableTableK.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class TranslatableFieldModel
{
	[Key]
	public int TranslatableTableK { get; set; }
	[Key]
	public int TranslatableFieldK { get; set; }
	[Required]
	[StringLength(100)]
	public string FieldName { get; set; } = null!;
}
