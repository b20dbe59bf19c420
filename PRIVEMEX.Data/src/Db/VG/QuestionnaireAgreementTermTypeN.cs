/*
 * Maps QuestionnaireAgreementTermTypeN rows, each holding a Text and an Enum name with an IsActive
 * flag, together with the QuestionnaireAgreementTermT rows of that type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionnaireAgreementTermTypeN")]
public class QuestionnaireAgreementTermTypeN
{
    [Key]
    public int QuestionnaireAgreementTermTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    /// <summary>
    /// Unlike the postcard entities' bool? flags, this is a plain bool that defaults to false.
    /// </summary>
    public bool IsActive { get; set; }

    [InverseProperty("QuestionnaireAgreementTermTypeKNavigation")]
    public virtual ICollection<QuestionnaireAgreementTermT> QuestionnaireAgreementTermTs { get; set; } = new HashSet<QuestionnaireAgreementTermT>();
}
