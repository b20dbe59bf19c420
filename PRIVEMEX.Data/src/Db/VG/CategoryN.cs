/*
 * Maps CategoryN, categories with an IsCore flag and a Seq number, whose names are stored in the
 * per-culture CategoryLs rows. QuesTs lists the rows filed under each category.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("CategoryN")]
public class CategoryN
{
    [Key]
    public int CategoryK { get; set; }

    public bool IsCore { get; set; }

    public int Seq { get; set; }

    [InverseProperty("CategoryKNavigation")]
    public virtual ICollection<CategoryL> CategoryLs { get; set; } = new HashSet<CategoryL>();

    [InverseProperty("CategoryKNavigation")]
    public virtual ICollection<QuesT> QuesTs { get; set; } = new HashSet<QuesT>();
}
