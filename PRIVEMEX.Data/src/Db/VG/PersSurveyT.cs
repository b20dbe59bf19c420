/*
 * Records one person's progress on one survey in the PersSurveyT table. Its start, last-worked and
 * optional agreement timestamps are stored as SQL datetime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PersSurveyT")]
[Index("PersK", "SurveyK", Name = "IX_PersSurveyT", IsUnique = true)]
public partial class PersSurveyT
{
    public int PersK { get; set; }
    public int SurveyK { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime SureyStartDate { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime LastWorkedOnDate { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime? HasAgreedDate { get; set; }
    /// <summary>
    /// The surrogate PersSurveyK is the primary key, while the unique index on PersK and SurveyK
    /// allows only one row for each person and survey pair.
    /// </summary>
    [Key]
    public int PersSurveyK { get; set; }

    [ForeignKey("PersK")]
    [InverseProperty("PersSurveyTs")]
    public virtual PersT PersKNavigation { get; set; } = null!;
    [ForeignKey("SurveyK")]
    [InverseProperty("PersSurveyTs")]
    public virtual SurveyT SurveyKNavigation { get; set; } = null!;
}
