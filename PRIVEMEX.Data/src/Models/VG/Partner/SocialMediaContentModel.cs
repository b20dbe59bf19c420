/*
 * Holds social sharing metadata for a page: title, description, keywords, an image with alt text
 * and size, update time, and site and creator handles.
 */
namespace PRIVEMEX.Data.Models.VG.Partner;

public class SocialMediaContentModel
{
	public string Title { get; set; } = null!;
	public string Description { get; set; } = null!;
	public string? Keywords { get; set; }
	public string? Image { get; set; }
	public string? ImageAlt { get; set; }
	/// <summary>
	/// Image size defaults to 1920 wide by 850 high until a caller sets it.
	/// </summary>
	public int ImageHeight { get; set; } = 850;
	public int ImageWidth { get; set; } = 1920;
	public DateTime UpdatedTime { get; set; }
	public string Site { get; set; } = "@@examplehandle";
	public string? TwitterText { get; set; }
	public string Creator { get; set; } = "@@examplehandle";
}
