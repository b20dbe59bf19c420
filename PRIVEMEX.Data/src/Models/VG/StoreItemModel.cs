/*
 * Store entry with display text, optional description, image and link URLs, a sort position, an
 * active flag, and creator and modifier keys with datetime stamps.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class StoreItemModel
{
	[Key]
	public int StoreItemK { get; set; }
	[Required]
	[StringLength(50)]
	[Unicode(false)]
	public string Text { get; set; } = null!;
	[Unicode(false)]
	public string? Description { get; set; }
	[Unicode(false)]
	public string? BackgroundImageURL { get; set; }
	[Unicode(false)]
	public string? IconImageURL { get; set; }
	[Unicode(false)]
	public string? StoreLinkURL { get; set; }
	public int SortOrder { get; set; }
	/// <summary>
	/// The nullable bool carries Required, so validation rejects null even though the type allows
	/// it.
	/// </summary>
	[Required]
	public bool? IsActive { get; set; }
	public int CreatedBy { get; set; }
	[Column(TypeName = "datetime")]
	public DateTime CreatedDate { get; set; }
	public int ModifiedBy { get; set; }
	[Column(TypeName = "datetime")]
	public DateTime ModifiedDate { get; set; }
}
