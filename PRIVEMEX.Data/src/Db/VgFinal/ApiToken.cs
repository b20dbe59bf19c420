/*
 * Maps the ApiToken table, whose only column is the Token key; ApiSignins lists the sign-in rows
 * that point back to it through ApiSignin.TokenNavigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("ApiToken")]
public partial class ApiToken
{
    [Key]
    [StringLength(100)]
    [Unicode(false)]
    public string Token { get; set; } = null!;

    [InverseProperty("TokenNavigation")]
    public virtual ICollection<ApiSignin> ApiSignins { get; set; } = new HashSet<ApiSignin>();
}
