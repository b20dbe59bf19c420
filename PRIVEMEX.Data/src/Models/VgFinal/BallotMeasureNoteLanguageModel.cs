/*
 * Stores one culture's translation of a ballot measure note, linked to the note, measure and
 * election by key, and exposes its own key through ILanguageModel.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgFinal;

public class BallotMeasureNoteLanguageModel : ILanguageModel
{
    [Key]
    public int BallotMeasureNoteLanguageK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int BallotMeasureNoteK { get; set; }

    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    [Required]
    [Unicode(false)]
    public string Note { get; set; }

    public int TranslatableTableK { get; set; }

    /// <summary>
    /// Explicit implementation, so this key alias is reachable only through an ILanguageModel
    /// reference.
    /// </summary>
    int ILanguageModel.ObjectIntK
    {
        get { return BallotMeasureNoteLanguageK; }
        set { BallotMeasureNoteLanguageK = value; }
    }
}
