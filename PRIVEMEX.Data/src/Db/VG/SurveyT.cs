/*
 * Names a survey and records when it last changed. It also collects the offices, person survey
 * rows and question links that reference it, and each question link in SurveyQuesRs carries that
 * question's place in the survey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("SurveyT")]
[Index(nameof(Text), Name = "IX_SurveyT_UniqueText", IsUnique = true)]
public class SurveyT
{
    public SurveyT()
    {
        OfficeTs       = new HashSet<OfficeT>();
        PersSurveyTs   = new HashSet<PersSurveyT>();
        SurveyQuesRs   = new HashSet<SurveyQuesR>();
    }

    [Key]
    public int       SurveyK     { get; set; }
    /// <summary>
    /// The IX_SurveyT_UniqueText index requires survey names to be unique across rows.
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string    Text        { get; set; }
    /// <summary>
    /// Stored only to the minute, as smalldatetime.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime LastChanged { get; set; }

    [InverseProperty(nameof(OfficeT.SurveyKNavigation))]
    public virtual ICollection<OfficeT> OfficeTs { get; set; }
    [InverseProperty(nameof(PersSurveyT.SurveyKNavigation))]
    public virtual ICollection<PersSurveyT> PersSurveyTs { get; set; }
    [InverseProperty(nameof(SurveyQuesR.SurveyKNavigation))]
    public virtual ICollection<SurveyQuesR> SurveyQuesRs { get; set; }
}
