using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// has child table DocLinkT
/// </summary>
[Table("DocLinkR")]
public class DocLinkR
{
    /// <summary>
    /// desc: copied from DocSitePageN and not used as a key. Some pages are entry pages, others are entered because they have a lot of links, some by both.   values: EntryPoint=EntryPoint;LinksLotsOfInfo=HavesLinksToLotsOfInfo
    /// </summary>
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string DocSitePageK { get; set; } = null!;

    /// <summary>
    /// The only key is DocLinkK. DocSitePageK is copied and not unique, so two rows may share one
    /// page.
    /// </summary>
    [Key]
    public int DocLinkK { get; set; }

    /// <summary>
    /// Child links are unique per parent by Text through IX_DocLinkT_UniqueText, so the same label
    /// may recur under a different DocLinkK.
    /// </summary>
    [InverseProperty("DocLinkKNavigation")]
    public virtual ICollection<DocLinkT> DocLinkTs { get; set; } = new HashSet<DocLinkT>();
}
