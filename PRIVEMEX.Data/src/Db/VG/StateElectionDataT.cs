/*
 * Holds one set of election calendar dates and coverage flags for a state, keyed by its own
 * integer StateElectionDataK and tied to a state through the two-character StateK. Each row
 * belongs to one StateNT row, and a state can have many such rows through
 * StateNT.StateElectionDataTs. The row in turn exposes its child StateElectionDataL rows. Dates
 * are nullable and stored as SQL date columns, so any time-of-day part is dropped on save.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("StateElectionDataT")]
[Index(nameof(StateElectionDataK), Name = "IX_UniqueStateElectionDataT", IsUnique = true)]
public class StateElectionDataT
{
    /// <summary>
    /// Starts the child collection empty so code can add StateElectionDataL rows to a new instance
    /// before it is saved, without a null check.
    /// </summary>
    public StateElectionDataT()
    {
        StateElectionDataLs = new HashSet<StateElectionDataL>();
    }

    /// <summary>
    /// Required and limited to two non-Unicode characters, matching the StateNT key it references
    /// through StateKNavigation.
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? CandidateFilingStart { get; set; }
    [Column(TypeName = "date")]
    public DateTime? CandidateFilingEnd { get; set; }
    [Column(TypeName = "date")]
    public DateTime? MailBallotsAvailable { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryEarlyVotingStart { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryEarlyVotingEnd { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryVoterRegistrationEnd { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenElectionDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenEarlyVotingStart { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenEarlyVotingEnd { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenVoterRegistrationEnd { get; set; }
    [Column(TypeName = "date")]
    public DateTime? RepPresPrimaryDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? DemPresPrimaryDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenRunoffDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryEstVgReleaseDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? GenEstVgReleaseDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? PrimaryRunoffDate { get; set; }
    /// <summary>
    /// These nullable flags keep three states: true, false, or null when no choice was stored.
    /// </summary>
    public bool? DoCoverFederalRaces { get; set; }
    public bool? DoCoverStatewideRaces { get; set; }
    public bool? DoCoverStateLegislatureRaces { get; set; }
    public bool? DoCoverLocalRaces { get; set; }
    public bool? DoCoverSchoolBoardRaces { get; set; }
    [Unicode(false)]
    public string StateCoverageBlurb { get; set; }
    [Key]
    public int StateElectionDataK { get; set; }

    [ForeignKey(nameof(StateK))]
    [InverseProperty(nameof(StateNT.StateElectionDataTs))]
    public virtual StateNT StateKNavigation { get; set; }
    [InverseProperty(nameof(StateElectionDataL.StateElectionDataKNavigation))]
    public virtual ICollection<StateElectionDataL> StateElectionDataLs { get; set; }
}
