/*
 * Links a person (PersK) to a URL type (UrlTypeK) with a required non-Unicode Text value.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PersUrlTypeLinkModel
{
    [Key]
    public int PersUrlTypeK { get; set; }
    public int PersK { get; set; }
    public int UrlTypeK { get; set; }
    [Unicode(false)]
    [Required]
    public string Text { get; set; }

    public UrlTypeModel UrlType { get; set; }
    /// <summary>
    /// A plain string next to the UrlType navigation; this class never fills it from UrlType.
    /// </summary>
    public string UrlTypeName { get; set; }
}
