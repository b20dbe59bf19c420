/*
 * Lookup row for a URL type with a required 50-character name, a required active flag, a sort
 * position and an optional logo URL.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class UrlTypeModel
{
	[Key]
	public int UrlTypeK { get; set; }
	[Required]
	[StringLength(50)]
	[Unicode(false)]
	public string UrlTypeName { get; set; } = null!;
	[Required]
	public bool? IsActive { get; set; }
	public int SortOrder { get; set; }
	public string? LogoUrl { get; set; }
}
