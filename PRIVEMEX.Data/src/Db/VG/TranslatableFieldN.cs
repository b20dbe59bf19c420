/*
 * Registers a field by number within a translatable table number and gives it a name. The unique
 * index lets a field number repeat only across different tables.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("TranslatableFieldN")]
[Index(nameof(TranslatableTableK), nameof(TranslatableFieldK), Name = "IX_TranslatableFieldN", IsUnique = true)]
public class TranslatableFieldN
{
    [Key]
    public int TranslatableFieldKey { get; set; }
    public int TranslatableTableK { get; set; }
    public int TranslatableFieldK { get; set; }
    [Required]
    [StringLength(100)]
    public string FieldName { get; set; }
}
