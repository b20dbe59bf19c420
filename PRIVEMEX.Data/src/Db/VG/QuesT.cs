/*
 * Maps QuesT rows with scoring and answer settings, plus foreign keys to AnsTypeNT, CategoryN and
 * WeightN, and collections from seven entities that point back through QuesKNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuesT")]
public class QuesT
{
    [Key]
    public int QuesK { get; set; }

    public int CategoryK { get; set; }

    public int AnsTypeK { get; set; }

    /// <summary>
    /// ScoreFirstHighest, AnsIsPublic, IsOkForC3 and Hide are non-nullable bools, so a new instance
    /// defaults each to false.
    /// </summary>
    public bool ScoreFirstHighest { get; set; }

    /// <summary>
    /// Required, capped at 2000 characters and stored as non-Unicode.
    /// </summary>
    [Required]
    [StringLength(2000)]
    [Unicode(false)]
    public string ScoringGuidance { get; set; }

    /// <summary>
    /// A plain int that is 0 when not assigned; nothing in this class enforces a range.
    /// </summary>
    public int MaxAnsLength { get; set; }

    public bool AnsIsPublic { get; set; }

    public bool IsOkForC3 { get; set; }

    public int WeightK { get; set; }

    public bool Hide { get; set; }

    [ForeignKey("AnsTypeK")]
    [InverseProperty("QuesTs")]
    public virtual AnsTypeNT AnsTypeKNavigation { get; set; }

    [ForeignKey("CategoryK")]
    [InverseProperty("QuesTs")]
    public virtual CategoryN CategoryKNavigation { get; set; }

    [ForeignKey("WeightK")]
    [InverseProperty("QuesTs")]
    public virtual WeightN WeightKNavigation { get; set; }

    /// <summary>
    /// Each collection starts as an empty HashSet, so code can add to it or enumerate it on a new
    /// instance without a null check.
    /// </summary>
    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<AnsT> AnsTs { get; set; } = new HashSet<AnsT>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<NoteT> NoteTs { get; set; } = new HashSet<NoteT>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<PanCommentT> PanCommentTs { get; set; } = new HashSet<PanCommentT>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<PartnerQuesExcT> PartnerQuesExcTs { get; set; } = new HashSet<PartnerQuesExcT>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<QuesL> QuesLs { get; set; } = new HashSet<QuesL>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<ScoreQuesT> ScoreQuesTs { get; set; } = new HashSet<ScoreQuesT>();

    [InverseProperty("QuesKNavigation")]
    public virtual ICollection<SurveyQuesR> SurveyQuesRs { get; set; } = new HashSet<SurveyQuesR>();
}
