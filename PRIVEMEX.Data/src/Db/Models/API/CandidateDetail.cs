/*
 * Candidate keys with a success flag, status and an ordered set of display rows. Each RowDetail
 * carries a sequence number, a row type, header and row text, and an empty-message fallback.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class CandidateDetail
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public int CanK { get; set; }
    public bool Success { get; set; }
    public string? Status { get; set; }
    public List<RowDetail> Rows { get; set; }
    public CandidateDetail()
    {
        Rows = new List<RowDetail>();
    }
}
public class RowDetail
{
    public int Sequence { get; set; }
    public int RowType { get; set; }
    public bool IsOkForC3 { get; set; }
    public string? EmptyMsg { get; set; }
    public string? HeaderText { get; set; }
    public string? RowText { get; set; }
}
