/*
 * Join entity for table ArticleTagArticleR linking ArticleT to ArticleTagT many-to-many. It has
 * its own key, and the unique index on ArticleTagK and ArticleK keeps a tag from being attached to
 * the same article twice.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleTagArticleR")]
[Index("ArticleTagK", "ArticleK", Name = "IX_ArticleTagArticleR", IsUnique = true)]
public class ArticleTagArticleR
{
    public int ArticleTagK { get; set; }

    public int ArticleK { get; set; }

    [Key]
    public int ArticleTagArticleK { get; set; }

    [ForeignKey("ArticleK")]
    [InverseProperty("ArticleTagArticleRs")]
    public virtual ArticleT ArticleKNavigation { get; set; }

    [ForeignKey("ArticleTagK")]
    [InverseProperty("ArticleTagArticleRs")]
    public virtual ArticleTagT ArticleTagKNavigation { get; set; }
}
