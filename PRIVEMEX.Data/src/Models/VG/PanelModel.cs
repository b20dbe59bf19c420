/*
 * Describes a panel within a state and an election: a two-letter StateK, ElecK, required name
 * text, notes, and navigations to both.
 */
using PRIVEMEX.Data.Db.VG;


namespace PRIVEMEX.Data.Models.VG;

public class PanelModel
{
    [Required(AllowEmptyStrings = false)]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }

    public int ElecK { get; set; }

    [Key]
    public int PanelK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Defaults to a single space, so a new panel never holds null Notes.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [StringLength(1000)]
    [Unicode(false)]
    public string Notes { get; set; } = " ";

    public ElectionModel Election { get; set; }

    public USStateModel USState { get; set; }
}
