/*
 * Entity for table AccessN: an integer key, an integer AccessMask, and two required non-Unicode
 * strings of at most 50 characters each, with no navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AccessN")]
public class AccessN
{
    [Key]
    public int AccessK { get; set; }

    public int AccessMask { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }
}
