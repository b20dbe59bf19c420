/*
 * Lookup entity for table AgreePanValsN, keyed by a string Value of up to 50 characters with a
 * required label of up to 200. PersT rows refer to it through AgreedToBePanelistNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AgreePanValsN")]
public class AgreePanValsN
{
    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string Value { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; }

    [InverseProperty("AgreedToBePanelistNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; } = new HashSet<PersT>();
}
