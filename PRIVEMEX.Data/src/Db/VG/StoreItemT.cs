/*
 * Maps one store item with its label, optional description, image and link addresses, sort
 * position, active flag and audit fields; it has no navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("StoreItemT")]
public class StoreItemT
{
    [Key]
    public int       StoreItemK         { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string    Text               { get; set; }
    /// <summary>
    /// With no length limit and Unicode turned off, these string columns map to varchar(max) on SQL
    /// Server.
    /// </summary>
    [Unicode(false)]
    public string    Description        { get; set; }
    [Unicode(false)]
    public string    BackgroundImageURL { get; set; }
    [Unicode(false)]
    public string    IconImageURL       { get; set; }
    [Unicode(false)]
    public string    StoreLinkURL       { get; set; }
    public         int      SortOrder          { get; set; }
    /// <summary>
    /// [Required] makes the column non-nullable even though the property type allows null.
    /// </summary>
    [Required]
    public bool?     IsActive           { get; set; }
    public         int      CreatedBy          { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }
    public         int      ModifiedBy         { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime ModifiedDate { get; set; }
}
