/*
 * Entity for table AnsTypeNT describing an answer type. It holds a label, an Active flag, a
 * one-character ControlTypeK linking to ControlTypeN, a required Answers string of up to 5000
 * characters and an integer AnsCount. QuesT rows refer to it through AnsTypeKNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AnsTypeNT")]
public class AnsTypeNT
{
    [Key]
    public int AnsTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string ControlTypeK { get; set; }

    public bool Active { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Answers { get; set; }

    public int AnsCount { get; set; }

    [ForeignKey("ControlTypeK")]
    [InverseProperty("AnsTypeNTs")]
    public virtual ControlTypeN ControlTypeKNavigation { get; set; }

    [InverseProperty("AnsTypeKNavigation")]
    public virtual ICollection<QuesT> QuesTs { get; set; } = new HashSet<QuesT>();
}
