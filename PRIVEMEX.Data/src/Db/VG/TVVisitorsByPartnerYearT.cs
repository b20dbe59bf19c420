/*
 * Maps a table of visitor counts with one row per partner per visit year. Year and partner code
 * together form the key, so a partner has at most one row for each year.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("TVVisitorsByPartnerYearT")]
[PrimaryKey(nameof(VisitYear), nameof(PartnerK))]
public class TVVisitorsByPartnerYearT
{
    [Key]
    public int VisitYear { get; set; }

    /// <summary>
    /// Partner code of at most 10 non-Unicode characters. With VisitYear it forms the composite key
    /// declared on the class.
    /// </summary>
    [Key]
    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string PartnerName { get; set; }

    public int UniqueVisitors { get; set; }

    public int TotalVisits { get; set; }

    public int ImpactedVisitors { get; set; }

    public int ImpactedVisits { get; set; }
}
