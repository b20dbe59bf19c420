/*
 * Maps CrmFormT, one row per form holding its year, title, edition, widget and form identifiers, a
 * type number, optional hero texts, custom content and a forward URL. It has no relationships, so
 * it is read and saved on its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("CrmFormT")]
public class CrmFormT
{
    [Key]
    public int CrmFormK { get; set; }

    /// <summary>
    /// Year is text limited to four characters, so the database compares and sorts it as a string,
    /// not as a number.
    /// </summary>
    [Required]
    [Unicode(false)]
    [StringLength(4)]
    public string Year { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(25)]
    public string Title { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(25)]
    public string Edition { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string WidgetID { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string FormID { get; set; } = null!;

    public int FormType { get; set; }

    [Unicode(false)]
    [StringLength(200)]
    public string? HeroLink { get; set; }

    [Unicode(false)]
    [StringLength(200)]
    public string? HeroTitle { get; set; }

    [Unicode(false)]
    [StringLength(200)]
    public string? HeroSubTitle { get; set; }

    [Unicode(false)]
    public string? CustomContent { get; set; }

    /// <summary>
    /// As a SQL Server datetime, this column rejects dates before 1753, including an unset
    /// DateTime.MinValue.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreationDate { get; set; }

    [Unicode(false)]
    [StringLength(100)]
    public string? ForwardToUrl { get; set; }
}
