/*
 * Link entity for the PersAuthorizationRoleR table, joining one PersT to one AuthorizationRoleN
 * with its own int key and optional creation date and creator. The index on PersK and
 * AuthorizationRoleK serves lookups of a person's roles. It is not declared unique, so this
 * mapping alone does not stop the same pair being stored twice.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PersAuthorizationRoleR")]
[Index("PersK", "AuthorizationRoleK", Name = "IX_PersAuthorizationRoleR")]
public partial class PersAuthorizationRoleR
{
    [Key]
    public int PersAuthorizationRoleK { get; set; }
    public int PersK { get; set; }
    public int AuthorizationRoleK { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime? CreatedDate { get; set; }
    public int? CreatedBy { get; set; }

    [ForeignKey("AuthorizationRoleK")]
    [InverseProperty("PersAuthorizationRoleRs")]
    public virtual AuthorizationRoleN AuthorizationRoleKNavigation { get; set; } = null!;
    [ForeignKey("PersK")]
    [InverseProperty("PersAuthorizationRoleRs")]
    public virtual PersT PersKNavigation { get; set; } = null!;
}
