/*
 * Page name lookup for postcard creatives: a required Text of at most 20 characters and a required
 * IsActive flag.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostcardPagenamModel
{
    [Key]
    public int PostcardPagenamK { get; set; }
    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Text { get; set; }
    [Required]
    public bool? IsActive { get; set; }
}
