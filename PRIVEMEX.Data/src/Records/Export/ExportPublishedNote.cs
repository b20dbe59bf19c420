/*
 * Export record for one published note with its sort order, optional source link, and an image
 * held as bytes or as a URL with metadata.
 */
namespace PRIVEMEX.Data.Records.Export;

#nullable enable

public record ExportPublishedNote
{
    public string? Note { get; set; }
    public int SortOrder { get; set; }
    public string? SourceUrl { get; set; }
    public string? SourceLinkText { get; set; }
    public byte[]? Image { get; set; }
    public string? ImageUrl { get; set; }
    public DateTime? ImageDate { get; set; }
    public int ImageCapturedBy { get; set; }
    public string? ImageMimeType { get; set; }
}
