/*
 * Lookup entity for table ArticleCategoryN with a label, an integer Seq and a short Enum name.
 * ArticleT holds its key only as a plain integer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleCategoryN")]
public class ArticleCategoryN
{
    [Key]
    public int ArticleCategoryK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    public int Seq { get; set; }

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Enum { get; set; }
}
