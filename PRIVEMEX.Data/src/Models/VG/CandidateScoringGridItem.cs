/*
 * Carries one candidate row for a scoring grid: name forms, party and incumbency, the grade key
 * and text assigned, the race won and winner status, and a flag marking that the status has
 * changed.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class CandidateScoringGridItem {
        public int CandidatePersK { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LastFirst { get; set; }
        public string PartyK { get; set; }
        public string PartyName { get; set; }
        public bool IsIncumbent { get; set; }

        public string GradeK { get; set; }
        public string GradeText { get; set; }

        public int? RaceWonK { get; set; }
        public string WinnerStatusCode { get; set; }

        public bool StatusHasChanged { get; set; }
    }
}
