/*
 * A panelist row: person and panel keys, NameLF and NameFL, and a candidate count.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PanelistModel
{
    public int PersK { get; set; }
    public int PanelK { get; set; }
    public string NameLF { get; set; }

    public string NameFL { get; set; }

    public int CandidateCount { get; set; }
}
