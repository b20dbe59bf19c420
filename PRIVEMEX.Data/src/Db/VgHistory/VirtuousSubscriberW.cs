/*
 * Maps the VirtuousSubscriberW table as a flat row keyed by VirtuousSubscriberK, with no
 * navigations to other entities. The name and address columns are required non-Unicode strings of
 * up to 2000 characters. The ids, the split first and last names and the four creation and
 * modification timestamps may all be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VirtuousSubscriberW")]
public partial class VirtuousSubscriberW
{
    [Key]
    public int VirtuousSubscriberK { get; set; }

    [StringLength(2000)]
    [Unicode(false)]
    public string Fullname { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string EmailAddress { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string AddressLabel { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string StreetAddress { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string City { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string State { get; set; } = null!;

    [StringLength(2000)]
    [Unicode(false)]
    public string Zip { get; set; } = null!;

    /// <summary>
    /// IndividualId and ContactId are nullable, so a row may lack either one.
    /// </summary>
    public int? IndividualId { get; set; }

    public int? ContactId { get; set; }

    [StringLength(2000)]
    [Unicode(false)]
    public string? Firstname { get; set; }

    [StringLength(2000)]
    [Unicode(false)]
    public string? Lastname { get; set; }

    /// <summary>
    /// These are plain columns, not foreign keys: nothing in this class links voterk or
    /// partnerk_list to VoterT or to any partner table.
    /// </summary>
    public int? voterk { get; set; }

    [StringLength(2000)]
    [Unicode(false)]
    public string? partnerk_list { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? IndividualCreateDate { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? IndividualLastModifiedDate { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? ContactCreateDate { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? ContactLastModifiedDate { get; set; }
}
