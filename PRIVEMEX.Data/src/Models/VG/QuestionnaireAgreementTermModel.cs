using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Monitor Voter Guide Questionnaire Agreement Terms and the types of Terms available
/// </summary>
public class QuestionnaireAgreementTermModel
{
    [Key]
    public int QuestionnaireAgreementTermK { get; set; }

    /// <summary>
    /// Enum-typed key; its numeric values must match the keys in
    /// QuestionnaireAgreementTermTypeModel rows.
    /// </summary>
    public QuestionnaireAgreementTermType QuestionnaireAgreementTermTypeK { get; set; }

    /// <summary>
    /// Agreement Term for Voter Guide Questionnaire Agreement
    /// </summary>
    [Required]
    [Unicode(false)]
    public string AgreementTerm { get; set; }

    /// <summary>
    /// Sort order for display of Agreement Terms
    /// </summary>
    public int SortOrder { get; set; }

    /// <summary>
    /// Stored as SQL datetime, which has coarser precision than .NET DateTime, so values may round
    /// when saved.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    /// <summary>
    /// Holds the creating user's key; ModifiedBy follows the same rule for the latest edit.
    /// </summary>
    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    /// <summary>
    /// Navigation to the lookup row matching QuestionnaireAgreementTermTypeK.
    /// </summary>
    public QuestionnaireAgreementTermTypeModel QuestionnaireAgreementTermType { get; set; }
}
