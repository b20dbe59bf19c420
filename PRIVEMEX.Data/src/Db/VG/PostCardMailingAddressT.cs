/*
 * Maps PostCardMailingAddressT rows holding an address both as separate parts and as one
 * SingleLineAddress string, with a status key and audit columns; no navigations are declared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostCardMailingAddressT")]
public class PostCardMailingAddressT
{
    [Key]
    public int PostCardMailingAddressK { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string StreetAddress { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string City { get; set; }

    /// <summary>
    /// State allows at most two characters, and Zip allows up to 20.
    /// </summary>
    [StringLength(2)]
    [Unicode(false)]
    public string State { get; set; }

    [StringLength(20)]
    [Unicode(false)]
    public string Zip { get; set; }

    [Unicode(false)]
    public string SingleLineAddress { get; set; }

    /// <summary>
    /// A plain int with no foreign key or navigation declared in this class.
    /// </summary>
    public int AddressStatusK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }
}
