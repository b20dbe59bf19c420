/*
 * Maps ComPasswordN, a one-column list of words in which the word itself is the primary key, so a
 * duplicate word is rejected.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ComPasswordN")]
public class ComPasswordN
{
    [Key]
    [Unicode(false)]
    [StringLength(50)]
    public string Word { get; set; } = null!;
}
