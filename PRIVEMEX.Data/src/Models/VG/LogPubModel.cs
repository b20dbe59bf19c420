/*
 * One log line within a run: a level byte, a timestamp stored in a SQL datetime column, required
 * text, and its LogPubRun.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class LogPubModel
{
    [Key]
    public int LogPubK { get; set; }

    [Key]
    public int LogPubRunK { get; set; }

    public byte LogPubLevel { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime TimeStamp { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Unicode(false)]
    public string Text { get; set; }

    public LogPubRunModel LogPubRun { get; set; }
}
