/*
 * Describes a scheduled training session with its host, title, start time, meeting address,
 * capacity and two reminder flags, and lists the persons whose TrainingKNavigation points at it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using PRIVEMEX.Data.Libs.Extensions;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("TrainingT")]
public class TrainingT
{
    public TrainingT()
    {
        PersTs = new HashSet<PersT>();
    }

    [Key]
    public int TrainingK { get; set; }
    public int   HostPersK                     { get; set; }
    public bool  IsPanTraining                 { get; set; }
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Text                         { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime Time { get; set; }
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string MeetingUrl                   { get; set; }
    public int  MaxNum                         { get; set; }
    public bool SentRemind1                    { get; set; }
    public bool SentRemind2                    { get; set; }

    [ForeignKey(nameof(HostPersK))]
    [InverseProperty(nameof(PersT.TrainingTs))]
    public virtual PersT HostPersKNavigation     { get; set; }
    [InverseProperty(nameof(PersT.TrainingKNavigation))]
    public virtual ICollection<PersT> PersTs      { get; set; }

    /// <summary>
    /// Builds a display line from Text and Time using the current culture, so a Time of 18:30 reads
    /// "at 6:30 PM". "Central" is fixed text and Time is not converted, so Time must already hold
    /// Central time for the line to be right.
    /// </summary>
    public string SessionString =>
        $"'{Text}' on {Time:ddd M/d} at {Time:h:mm tt} Central {Time.DaylightOrStandard()} Time";
}
