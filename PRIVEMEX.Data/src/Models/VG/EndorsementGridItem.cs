/*
 * Holds two grid row shapes for endorsements. EndorserCountResult pairs a person key with a count
 * of endorsers. EndorsementGridItem gives a candidate's name, state and party, the optional
 * primary race, office keys, race name with district and place as both numbers and strings, a
 * string sort order, an endorsement type byte, the endorser count and a status-changed flag.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EndorserCountResult {
        public int PersK { get; set; }
        public int EndorserCount { get; set; }
    }

    public class EndorsementGridItem {
        public int CandidatePersK { get; set; }
        public string LastFirst { get; set; }
        public string StateK { get; set; }
        public string PartyK { get; set; }
        public int? PrimaryRaceK { get; set; }
        public int OfficeLevelK { get; set; }
        public int OfficeTypeK { get; set; }
        public int OfficeSeqK { get; set; }
        public string RaceName { get; set; }
        public int RaceDistrictInt { get; set; }
        public string RaceDistrictString { get; set; }
        public int RacePlaceInt { get; set; }
        public string RacePlaceString { get; set; }
        public string SortOrder { get; set; }
        public byte EndorsementType { get; set; }
        public int EndorserCount { get; set; }
        public bool StatusHasChanged { get; set; }
    }
}
