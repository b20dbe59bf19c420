/*
 * Lookup entity for table AuthorizationAreaN with a required label of up to 1000 characters, an
 * Enum name of up to 50 and an optional description. Every AuthorizationItemN must name one area,
 * and those items are listed in AuthorizationItemNs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationAreaN")]
public class AuthorizationAreaN
{
    [Key]
    public int AuthorizationAreaK { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    [InverseProperty("AuthorizationAreaKNavigation")]
    public virtual ICollection<AuthorizationItemN> AuthorizationItemNs { get; set; } = new HashSet<AuthorizationItemN>();
}
