/*
 * Maps one row of the ApiSignin table, which records the LastSignin time and links back to its
 * ApiToken through Token.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("ApiSignin")]
public partial class ApiSignin
{
    [Key]
    [StringLength(100)]
    [Unicode(false)]
    public string Token { get; set; } = null!;

    /// <summary>
    /// StateK and Token are both marked [Key], so the key spans the pair and a token has at most
    /// one row per two-character StateK.
    /// </summary>
    [Key]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; } = null!;

    [Column(TypeName = "datetime")]
    public DateTime LastSignin { get; set; }

    [ForeignKey("Token")]
    [InverseProperty("ApiSignins")]
    public virtual ApiToken TokenNavigation { get; set; } = null!;
}
