/*
 * Describes a log run: start time, required type label, optional title, and a StopTime that stays
 * null until a stop time is set.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class LogPubRunModel
{
    [Key]
    public int LogPubRunK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime StartTime { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(200)]
    [Unicode(false)]
    public string LogType { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? StopTime { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string Title { get; set; }

}
