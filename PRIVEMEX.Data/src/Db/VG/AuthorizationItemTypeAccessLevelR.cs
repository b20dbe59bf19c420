/*
 * Join entity for table AuthorizationItemTypeAccessLevelR pairing an AuthorizationItemTypeN with
 * an AccessLevelN, a many-to-many link between item types and access levels. It has its own key,
 * and the unique index on the two foreign keys allows each pair only once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationItemTypeAccessLevelR")]
[Index("AuthorizationItemTypeK", "AccessLevelK", Name = "IX_AuthorizationItemTypeAccessLevelR", IsUnique = true)]
public class AuthorizationItemTypeAccessLevelR
{
    public int AuthorizationItemTypeK { get; set; }

    public int AccessLevelK { get; set; }

    [Key]
    public int AuthorizationItemTypeAccessLevelK { get; set; }

    [ForeignKey("AccessLevelK")]
    [InverseProperty("AuthorizationItemTypeAccessLevelRs")]
    public virtual AccessLevelN AccessLevelKNavigation { get; set; }

    [ForeignKey("AuthorizationItemTypeK")]
    [InverseProperty("AuthorizationItemTypeAccessLevelRs")]
    public virtual AuthorizationItemTypeN AuthorizationItemTypeKNavigation { get; set; }
}
