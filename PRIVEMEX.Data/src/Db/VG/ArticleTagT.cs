/*
 * Entity for table ArticleTagT, a tag with an optional description and a nullable Filterable flag,
 * where null is distinct from false. Its articles come through ArticleTagArticleRs and its
 * per-culture names through ArticleTagLs.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleTagT")]
public class ArticleTagT
{
    [Key]
    public int ArticleTagK { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    public bool? Filterable { get; set; }

    [InverseProperty("ArticleTagKNavigation")]
    public virtual ICollection<ArticleTagArticleR> ArticleTagArticleRs { get; set; } = new HashSet<ArticleTagArticleR>();

    [InverseProperty("ArticleTagKNavigation")]
    public virtual ICollection<ArticleTagL> ArticleTagLs { get; set; } = new HashSet<ArticleTagL>();
}
