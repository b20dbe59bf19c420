/*
 * Record holding one candidate's election, race, party and candidate keys, legacy source text and
 * JSON fields, and a settable list of notes whose emptiness HaveNotes reports.
 */
using PRIVEMEX.Data.Models.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal;

public record CandidateProfileNotesModel
{
    public int ElecK { get; init; }
    public int RaceK { get; init; }
    public string PrimaryPartyK { get; init; }
    public int CanK { get; init; }
    public string LegacyInfoOtherSrc { get; init; } = null;
    public string LegacyInfoOtherSrcNotesJson { get; init; } = null;
    public string LegacyFinSrcDocJson { get; init; } = null;
    
    public List<CandidateNoteModel> Notes { get; set; } = new List<CandidateNoteModel>();
    public bool HaveNotes => Notes.Any();
}
