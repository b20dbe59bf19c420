namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Info on how many candidates are in a race/panel and how many total panelists
/// </summary>
public class PanelCandidateCountModel
{
    /// <summary>
    /// Race we are referring to
    /// </summary>
    public PanelModel Panel { get; set; }

    /// <summary>
    /// Candidates in this race that match the user's questionnaire status search parameter
    /// </summary>
    public int CandidateCount { get; set; }

    /// <summary>
    /// Total panelists in this race, regardless of the questionnaire status search parameter
    /// </summary>
    public int PanelistCount { get; set; }

    /// <summary>
    /// With no candidates only the panel text shows; otherwise, for example, TX Senate - 3 cand.
    /// Throws when Panel is null.
    /// </summary>
    public string TextWithCount => CandidateCount == 0 ? Panel.Text : $"{Panel.StateK} {Panel.Text} - {CandidateCount:0} cand";
}
