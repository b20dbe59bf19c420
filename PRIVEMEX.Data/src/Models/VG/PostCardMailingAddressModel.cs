/*
 * Mailing address for postcards, kept both as street, city, state and zip parts and as one
 * SingleLineAddress string, with a status key and audit fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostCardMailingAddressModel
{
    [Key]
    public int PostCardMailingAddressK { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string? StreetAddress { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string? City { get; set; }

    /// <summary>
    /// Limited to two characters; street and city allow 200 and zip allows 20.
    /// </summary>
    [StringLength(2)]
    [Unicode(false)]
    public string? State { get; set; }

    [StringLength(20)]
    [Unicode(false)]
    public string? Zip { get; set; }

    [Unicode(false)]
    public string? SingleLineAddress { get; set; }
    public int AddressStatusK { get; set; }

    /// <summary>
    /// The created and modified times map to the SQL datetime column type.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }
    public int ModifiedBy { get; set; }
}
