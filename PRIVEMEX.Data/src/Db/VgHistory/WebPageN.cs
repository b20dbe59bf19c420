/*
 * Catalogue of web pages keyed by WebPageK, each with a required Name of up to 50 characters and
 * an optional BaseUrl and Enum; VisitPageTs lists the page views that reference it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("WebPageN")]
public partial class WebPageN
{
    [Key]
    public int WebPageK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Name { get; set; } = null!;

    [StringLength(100)]
    [Unicode(false)]
    public string? BaseUrl { get; set; }

    [StringLength(50)]
    [Unicode(false)]
    public string? Enum { get; set; }

    [InverseProperty("WebPageKNavigation")]
    public virtual ICollection<VisitPageT> VisitPageTs { get; set; } = new HashSet<VisitPageT>();
}
