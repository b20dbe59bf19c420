/*
 * Entity row holding the text blocks shown around a questionnaire, each tied to an agreement term
 * type. These are a heading, an agreement title and prelude, and the instruction greeting,
 * read-only greeting, reminder title and prelude. The heading and agreement title are capped at 50
 * non-Unicode characters, while the other texts are required with no length cap. Creation and
 * modification stamps map to SQL datetime columns and sit beside the keys of the users who made
 * them.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Monitor Voter Guide Questionnaire Content (including Header Block, Questionnaire Prelude, and Reminder Content)
/// </summary>
public class QuestionnaireContentModel
{
    [Key]
    public int QuestionnaireContentK { get; set; }
    /// <summary>
    /// Uses the same enum as QuestionnaireAgreementTermModel's type key, so content and terms share
    /// one set of term types.
    /// </summary>
    public QuestionnaireAgreementTermType QuestionnaireAgreementTermType { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string QuestionnaireHeading { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string AgreementTitle { get; set; }

    [Required]
    [Unicode(false)]
    public string AgreementPreludeBlurb { get; set; }

    [Required]
    [Unicode(false)]
    public string InstructionGreeting { get; set; }

    [Required]
    [Unicode(false)]
    public string InstructionGreetingReadOnly { get; set; }

    [Required]
    [Unicode(false)]
    public string InstructionAgreementReminderTitle { get; set; }

    [Required]
    [Unicode(false)]
    public string InstructionPreludeBlurb { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
    public int CreatedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }
    public int ModifiedBy { get; set; }
}
