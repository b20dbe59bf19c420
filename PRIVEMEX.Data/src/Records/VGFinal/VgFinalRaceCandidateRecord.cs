/*
 * Holds one candidate in a race: keys, name parts, flags for which kinds of information exist,
 * winner status, grade, party and links. Sort order and photo address are not stored but are
 * worked out from other fields on each read, and a record can point to a linked running mate
 * record.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal
{
    using PoliticalPartyModel = PRIVEMEX.Data.Models.VG.PoliticalPartyModel;

    public class VgFinalRaceCandidateRecord : ICandidateBasic
    {
        public int ElecK { get; set; }
        public int RaceK { get; set; }
        public int CanK { get; set; }
        public string PartyK { get; set; }
        public string Title { get; set; }
        public string First { get; set; }
        public string Last { get; set; }
        public string Suffix { get; set; }
        public int? GradeK { get; set; }
        public string LastFirst { get; set; }
        public string FullName { get; set; }
        public int SortOrder
        {
            // A null status becomes an empty string and a null grade becomes 0 before ranking, so
            // a candidate with neither set still gets a sort order.
            get { return CandidateModel.GetCandidateSortOrder(WinnerStatusCode ?? "", GradeK ?? 0); }
        }
        /// <summary>
        /// Built from CanK on every read.
        /// </summary>
        public string PhotoUrl { get { return CandidateModel.GetPhotoUrl(CanK); } }
        public bool HaveScorecards { get; set; }
        public bool HaveEndorsements { get; set; }
        public bool HaveInfoOtherSources { get; set; }
        public bool HaveContributions { get; set; }
        public bool HaveQuestionnaire { get; set; }
        public string WinnerStatusCode { get; set; }
        public bool IsPrimaryCandidate { get; set; }
        /// <summary>
        /// Since a new record's IsPrimaryCandidate defaults to false, it counts as a running mate
        /// until that flag is set.
        /// </summary>
        public bool IsRunningMateCandidate => !IsPrimaryCandidate;
        public int? RunningMateCanK { get; set; }
        public VgFinalRaceCandidateRecord RunningMate { get; set; }
        public CandidateGradeModel Grade { get; set; }
        public WinnerStatusModel WinnerStatus { get; set; }
        public PoliticalPartyModel PoliticalParty { get; set; }
        public List<CandidateUrlTypeLinkModel> Links { get; set; }
    }

}
