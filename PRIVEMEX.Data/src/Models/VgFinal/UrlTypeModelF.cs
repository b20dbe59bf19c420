#nullable disable
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal;

/// <summary>
/// "F" designates this as the one for VoterGuideFinal full site. Other projects need their own model to avoid confusion in the code.
/// </summary>
public class UrlTypeModelF
{
    [Key]
    public int UrlTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string UrlTypeName { get; set; }

    [Required]
    public bool? IsActive { get; set; }

    /// <summary>
    /// Order in which link types are listed.
    /// </summary>
    public int SortOrder { get; set; }

    [Unicode(false)]
    public string LogoUrl { get; set; }
}
