/*
 * Carries a single Marker string of at most 500 non-Unicode characters.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PacMarkerModel
{
    [StringLength(500)]
    [Unicode(false)]
    public string Marker { get; set; }
}
