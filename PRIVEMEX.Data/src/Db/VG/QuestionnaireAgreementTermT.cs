/*
 * Maps QuestionnaireAgreementTermT rows, each holding AgreementTerm text grouped under one
 * QuestionnaireAgreementTermTypeN, with an int SortOrder and audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionnaireAgreementTermT")]
public class QuestionnaireAgreementTermT
{
    [Key]
    public int QuestionnaireAgreementTermK { get; set; }

    public int QuestionnaireAgreementTermTypeK { get; set; }

    [Required]
    [Unicode(false)]
    public string AgreementTerm { get; set; }

    /// <summary>
    /// A plain int with no uniqueness index here, so two terms of the same type may share a value.
    /// </summary>
    public int SortOrder { get; set; }

    /// <summary>
    /// Timestamps are SQL datetime, and CreatedBy and ModifiedBy are plain ints without
    /// navigations.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    [ForeignKey("QuestionnaireAgreementTermTypeK")]
    [InverseProperty("QuestionnaireAgreementTermTs")]
    public virtual QuestionnaireAgreementTermTypeN QuestionnaireAgreementTermTypeKNavigation { get; set; }
}
