/*
 * Summarises a race a candidate ran in before: the election, office, winner status code, grade and
 * profile link. WinnerStatus and CandidateGrade are resolved through LookupStatic again on every
 * read. GradeText and WinnerStatusText return their text, or an empty string when the lookup gives
 * null.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class PriorRaceModel
    {
        public string? PriorElection { get; set; } = null;
        public string? Office { get; set; } = null;
        public string? WinnerStatusCode { get; set; } = null;

        public WinnerStatusModel? WinnerStatus => LookupStatic.GetWinnerStatus(this.WinnerStatusCode);

        public int GradeK { get; set; }
        public CandidateGradeModel? CandidateGrade => LookupStatic.GetGrade(this.GradeK);
        public string? UrlToProfile { get; set; } = null;
        public byte NumInRace { get; set; }

        public DateTime ElecDay { get; set; }

        public string GradeText => this.CandidateGrade?.Text ?? "";
        /// <summary>
        /// Status text is always requested in en-US, whatever the caller's culture.
        /// </summary>
        public string WinnerStatusText => this.WinnerStatus?.Text("en-US") ?? "";
    }
}
