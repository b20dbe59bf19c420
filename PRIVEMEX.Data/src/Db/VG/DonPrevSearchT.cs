using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// used to populate user's search list in search text box
/// </summary>
[Table("DonPrevSearchT")]
[Index("DonK", "StandardizedSW", Name = "IX_DonPrevSearchT", IsUnique = true)]
public class DonPrevSearchT
{
    /// <summary>
    /// The property takes the suffix 1 because C# forbids a member named like its class. Column
    /// maps it back to the real column name.
    /// </summary>
    [Key]
    [Column("DonPrevSearchT")]
    public int DonPrevSearchT1 { get; set; }

    /// <summary>
    /// Together with StandardizedSW this is unique per donor, so the same standardized search saved
    /// twice for one donor is rejected.
    /// </summary>
    public int DonK { get; set; }

    /// <summary>
    /// desc: like search words, but all known prev search words are separated with this ";;"
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string StandardizedSW { get; set; } = null!;

    /// <summary>
    /// Raw words as typed; uniqueness is checked on StandardizedSW, not here.
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string SearchWords { get; set; } = null!;

    [ForeignKey("DonK")]
    [InverseProperty("DonPrevSearchTs")]
    public virtual DonT DonKNavigation { get; set; } = null!;
}
