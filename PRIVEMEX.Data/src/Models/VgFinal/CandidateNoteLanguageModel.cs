/*
 * Stores one culture's translation of a candidate note; the explicit ObjectIntK implementation
 * lets code working through ILanguageModel read and set CanNoteLanguageK.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgFinal;

public class CandidateNoteLanguageModel : ILanguageModel
{
    [Key]
    public int CanNoteLanguageK { get; set; }

    /// <summary>
    /// Required and at most five non-Unicode characters, which fits culture codes such as en-US.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int CanNoteK { get; set; }

    [Required]
    [Unicode(false)]
    public string Note { get; set; }

    public int TranslatableTableK { get; set; }

    int ILanguageModel.ObjectIntK
    {
        get { return CanNoteLanguageK; }
        set { CanNoteLanguageK = value; }
    }
}
