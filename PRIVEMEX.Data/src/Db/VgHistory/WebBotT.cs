/*
 * Maps the WebBotT table, a single-column list keyed by BrowserMoniker, each value at most 100
 * non-Unicode characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("WebBotT")]
public partial class WebBotT
{
    [Key]
    [StringLength(100)]
    [Unicode(false)]
    public string BrowserMoniker { get; set; } = null!;
}
