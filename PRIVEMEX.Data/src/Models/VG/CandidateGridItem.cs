/*
 * Carries one candidate row for a grid: identity, name forms, state, party and incumbency,
 * together with the list of EndorserR rows attached to that candidate.
 */
using PRIVEMEX.Data.Db.VG;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models.VG {
    public class CandidateGridItem {
        public int CandidatePersK { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LastFirst { get; set; }
        public string StateK { get; set; }
        public string PartyK { get; set; }
        public string PartyName { get; set; }
        public bool IsIncumbent { get; set; }
        public List<EndorserR> Endorsements { get; set; }

    }
}
