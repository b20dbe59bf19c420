/*
 * Exported rating: key, code, name and description, their judicial variants, and an image URL.
 */
namespace PRIVEMEX.Data.Records.Export;

public record ExportRating
{
    public int RatingK { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string JudicialName { get; set; }
    public string JudicialDescription { get; set; }
    public string UrlImage { get; set; }
}
