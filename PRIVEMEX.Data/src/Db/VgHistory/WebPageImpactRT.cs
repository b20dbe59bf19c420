/*
 * Maps rows linking a web page to an election and an office type, keyed by WebPageImpactK, with
 * optional created and updated stamps; WebPageK, ElecK and OfficeTypeK carry no navigations here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("WebPageImpactRT")]
public partial class WebPageImpactRT
{
    [Key]
    public int WebPageImpactK { get; set; }

    public int WebPageK { get; set; }

    public int ElecK { get; set; }

    public int OfficeTypeK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? CreatedDate { get; set; }

    public int? CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? UpdatedDate { get; set; }

    public int? UpdatedBy { get; set; }
}
