/*
 * Entity for table AnsT, one answer linking a PersT through CanK to a QuesT through QuesK. The
 * unique index IX_AnsT on CanK and QuesK permits at most one row per person and question, so a
 * second answer for the same pair is rejected. A separate index on QuesK serves lookups by
 * question alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AnsT")]
[Index("CanK", "QuesK", Name = "IX_AnsT", IsUnique = true)]
[Index("QuesK", Name = "IX_AnsT_QuesT")]
public class AnsT
{
    public int CanK { get; set; }

    public int QuesK { get; set; }

    public byte AnsIndex { get; set; }

    public int AnsCheckMask { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string StaffSources { get; set; }

    [Key]
    public int AnsK { get; set; }

    [ForeignKey("CanK")]
    [InverseProperty("AnsTs")]
    public virtual PersT CanKNavigation { get; set; }

    [ForeignKey("QuesK")]
    [InverseProperty("AnsTs")]
    public virtual QuesT QuesKNavigation { get; set; }

    [InverseProperty("AnsKNavigation")]
    public virtual ICollection<AnsL> AnsLs { get; set; } = new HashSet<AnsL>();
}
