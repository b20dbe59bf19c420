/*
 * Names a translatable table and its Enum text, and collects the TranslationDataT rows whose
 * TranslatableTableKNavigation points at it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("TranslatableTableN")]
public class TranslatableTableN
{
    public TranslatableTableN()
    {
        TranslationDataTs = new HashSet<TranslationDataT>();
    }

    [Key]
    public int       TranslatableTableK { get; set; }
    /// <summary>
    /// Without Unicode(false), this string and Enum map to Unicode nvarchar columns.
    /// </summary>
    [Required]
    [StringLength(100)]
    public string    TableName          { get; set; }
    [Required]
    [StringLength(50)]
    public string    Enum               { get; set; }

    [InverseProperty(nameof(TranslationDataT.TranslatableTableKNavigation))]
    public virtual ICollection<TranslationDataT> TranslationDataTs { get; set; }
}
