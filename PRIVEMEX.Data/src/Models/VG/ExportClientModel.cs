/*
 * Holds an export client's record: an active flag, a required name and contact email, optional
 * contact name and phone, and creator and modifier keys with timestamps.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class ExportClientModel
{
    [Key]
    public int ExportClientK { get; set; }

    public bool IsActive { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    [Unicode(false)]
    public string ClientName { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string ContactEmailAddress { get; set; }

    public int CreatedBy { get; set; }

    public int ModifiedBy { get; set; }

    /// <summary>
    /// The optional contact fields default to empty strings rather than null.
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string ContactFirstname { get; set; } = "";

    [StringLength(100)]
    [Unicode(false)]
    public string ContactLastname { get; set; } = "";

    [StringLength(20)]
    [Unicode(false)]
    public string ContactPhone { get; set; } = "";

    /// <summary>
    /// Both timestamps default to UTC construction time; nothing here refreshes ModifiedDateTime on
    /// later changes.
    /// </summary>
    public DateTime CreatedDateTime { get; set; } = DateTime.UtcNow;

    public DateTime ModifiedDateTime { get; set; } = DateTime.UtcNow;

}
