/*
 * Holds an export subscriber's required name and email, a type key, creator and modifier keys, and
 * timestamps.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class ExportSubscriberModel
{
    [Key]
    public int ExportSubscriberK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    [Unicode(false)]
    public string Firstname { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    [Unicode(false)]
    public string Lastname { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string EmailAddress { get; set; }

    /// <summary>
    /// Nullable, so a subscriber can exist without an export client.
    /// </summary>
    public int? ExportClientK { get; set; }

    public int ExportTypeK { get; set; }

    public int CreatedBy { get; set; }

    public int ModifiedBy { get; set; }

    /// <summary>
    /// Both timestamps default to the UTC time the object is constructed.
    /// </summary>
    public DateTime CreatedDateTime { get; set; } = DateTime.UtcNow;

    public DateTime ModifiedDateTime { get; set; } = DateTime.UtcNow;

}
