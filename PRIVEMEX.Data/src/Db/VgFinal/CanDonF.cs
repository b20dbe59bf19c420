/*
 * Maps a row keyed by ElecK, CanK and QuesK with four required text columns. It declares no
 * navigations or foreign keys, so relating it to CanF takes an explicit join on ElecK and CanK.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("CanDonF")]
public class CanDonF
{
    [Key]
    public int ElecK { get; set; }

    [Key]
    public int CanK { get; set; }

    [Key]
    public int QuesK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Subheader { get; set; }

    [Required]
    [Unicode(false)]
    public string Conserv { get; set; }

    [Required]
    [Unicode(false)]
    public string Liberal { get; set; }

    [Required]
    [Unicode(false)]
    public string Other { get; set; }
}
