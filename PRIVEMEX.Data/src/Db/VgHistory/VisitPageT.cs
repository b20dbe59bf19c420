/*
 * Maps one page view within a visit: VisitK ties it to VisitT and WebPageK ties it to the WebPageN
 * catalogue. The nullable state, election, candidate and article columns record whatever context
 * the page had. The index on VisitK serves loading all pages of one visit.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VisitPageT")]
[Index("VisitK", Name = "IX_VisitPageT_VisitK")]
public partial class VisitPageT
{
    [Key]
    public int VisitPageK { get; set; }

    public int VisitK { get; set; }

    public int WebPageK { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? StateK { get; set; }

    /// <summary>
    /// ElecK, CandidateK and ArticleK are plain nullable ints with no navigation, so this model
    /// does not check them against other tables.
    /// </summary>
    public int? ElecK { get; set; }

    public int? CandidateK { get; set; }

    public int? ArticleK { get; set; }

    [StringLength(50)]
    [Unicode(false)]
    public string? DonationPageName { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string? AcquisitionSource { get; set; }

    [StringLength(2000)]
    [Unicode(false)]
    public string? ExtraInformation { get; set; }

    public DateTime PageVisitDateTime { get; set; }

    public bool IsLegacyImport { get; set; }

    [ForeignKey("VisitK")]
    [InverseProperty("VisitPageTs")]
    public virtual VisitT VisitKNavigation { get; set; } = null!;

    [ForeignKey("WebPageK")]
    [InverseProperty("VisitPageTs")]
    public virtual WebPageN WebPageKNavigation { get; set; } = null!;
}
