/*
 * Keyless rows that combine Title, First, Last, Suffix, party, GradeK, WinnerStatusCode and the
 * Have values for one ElecK, RaceK, PrimaryPartyK and CanK. EF Core reads these rows but never
 * tracks them, so changed values are not saved back.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Keyless]
    public partial class RaceCandidateV
    {
        /// <summary>
        /// These four values match the composite key that other classes here use to reach CanF. No
        /// navigation is declared, so any join has to be written in the query.
        /// </summary>
        public int CanK { get; set; }
        public int ElecK { get; set; }
        public int RaceK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string PrimaryPartyK { get; set; }
        /// <summary>
        /// The Have values are ints, except HaveQuestionnaire, which is a bool? and may come back
        /// null.
        /// </summary>
        public int HaveScorecards { get; set; }
        public int HaveEndorsements { get; set; }
        public int HaveContributions { get; set; }
        public bool? HaveQuestionnaire { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string PartyK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string Title { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string First { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Last { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Suffix { get; set; }
        public byte? GradeK { get; set; }
        [StringLength(452)]
        [Unicode(false)]
        public string FullName { get; set; }
        [Required]
        [StringLength(402)]
        [Unicode(false)]
        public string LastFirst { get; set; }
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string WinnerStatusCode { get; set; }
        public bool Incumbent { get; set; }
        public bool IsPrimaryCandidate { get; set; }
        public int? RunningMateCanK { get; set; }
    }
}
