/*
 * Maps the PartnerT table through Entity Framework Core attributes. Each row holds one partner's
 * display text, state, type, feature flags, outbound links, social sharing text, and a download
 * date window with a per-unit rate. Navigations tie a partner to its type and state lookups, an
 * optional endorser row and several child collections. AllPartnerInfoAsHTML turns the scalar
 * values into a bold-labelled summary, then opens its own context to append the partner's billing
 * and promotion contacts. It therefore needs only PartnerK and the scalar fields to be set, not
 * any loaded navigation.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Net;
namespace PRIVEMEX.Data.Db.VG;

[Table("PartnerT")]
public partial class PartnerT
{
    /// <summary>
    /// Starts each collection navigation as an empty HashSet, so code can add to or enumerate them
    /// on a new entity without a null check before anything is loaded.
    /// </summary>
    public PartnerT()
    {
        PartnerGrOverTs = new HashSet<PartnerGrOverT>();
        PartnerQuesExcTs = new HashSet<PartnerQuesExcT>();
        PartnerReferCodeTs = new HashSet<PartnerReferCodeT>();
        PartnerStateRs = new HashSet<PartnerStateR>();
        PersTs = new HashSet<PersT>();
    }

    /// <summary>
    /// Primary key, stored as varchar of at most 10 characters; child rows and both contact queries
    /// in AllPartnerInfoAsHTML match on this value.
    /// </summary>
    [Key]
    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; } = null!;
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; } = null!;
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; } = null!;
    /// <summary>
    /// Foreign key to PartnerTypeN, byte-sized to match that table's key and tied to
    /// PartnerTypeKNavigation below.
    /// </summary>
    public byte PartnerTypeK { get; set; }
    public bool? IsActive { get; set; }
    public bool PropositionSup { get; set; }
    [Required]
    public bool? ShowPanelEvals { get; set; }
    public bool ShowUnoppDetails { get; set; }
    public bool HaCanUseNames { get; set; }
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string HomeUrl { get; set; } = null!;
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string PrivPolicyUrl { get; set; } = null!;
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string DonationUrl { get; set; } = null!;
    [Required]
    [Unicode(false)]
    public string PrivateNotes { get; set; } = null!;
    [Required]
    [Unicode(false)]
    public string PartnerBlurb { get; set; } = null!;
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string ReferFriendsUrl { get; set; } = null!;
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string SocialTitle { get; set; } = null!;
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string SocialDescr { get; set; } = null!;
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string TwitterText { get; set; } = null!;
    public int? OptInTemplateK { get; set; }
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string CdLinkUrl { get; set; } = null!;
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string CdLinkText { get; set; } = null!;
    [Unicode(false)]
    public string? LogText { get; set; }
    /// <summary>
    /// Both bounds use the SQL date type, so any time of day set on these DateTime values is not
    /// kept in the database.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime DownloadFrom { get; set; }
    [Column(TypeName = "date")]
    public DateTime DownloadTo { get; set; }
    /// <summary>
    /// numeric(5, 2) allows three digits before the point and two after, so the largest storable
    /// value is 999.99.
    /// </summary>
    [Column(TypeName = "numeric(5, 2)")]
    public decimal PayPerUU { get; set; }
    public byte PartnerDownloadType { get; set; }

    [ForeignKey("PartnerTypeK")]
    [InverseProperty("PartnerTs")]
    public virtual PartnerTypeN PartnerTypeKNavigation { get; set; } = null!;
    [ForeignKey("StateK")]
    [InverseProperty("PartnerTs")]
    public virtual StateNT StateKNavigation { get; set; } = null!;
    /// <summary>
    /// Single optional endorser whose own VgPartnerKNavigation points back to this partner; it is
    /// null when no such row is loaded.
    /// </summary>
    [InverseProperty("VgPartnerKNavigation")]
    public virtual EndorserT? EndorserT { get; set; }
    [InverseProperty("PartnerKNavigation")]
    public virtual ICollection<PartnerGrOverT> PartnerGrOverTs { get; set; }
    [InverseProperty("PartnerKNavigation")]
    public virtual ICollection<PartnerQuesExcT> PartnerQuesExcTs { get; set; }
    [InverseProperty("PartnerKNavigation")]
    public virtual ICollection<PartnerReferCodeT> PartnerReferCodeTs { get; set; }
    [InverseProperty("PartnerKNavigation")]
    public virtual ICollection<PartnerStateR> PartnerStateRs { get; set; }
    [InverseProperty("PartnerKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; }

    /// <summary>
    /// Builds the summary line by line with CRLF breaks rather than br tags. Free-text and URL
    /// fields pass through WebUtility.HtmlEncode, so a Text of "A &amp; B" appears as "A &amp;amp;
    /// B". PartnerK and StateK are inserted as they are.
    /// </summary>
    public string AllPartnerInfoAsHTML()
    {
        string Message =
            $"<b>Partner Code:</b> {PartnerK}\r\n" +
            $"<b>Partner Name:</b> {System.Net.WebUtility.HtmlEncode(Text)}\r\n" +
            $"<b>State:</b> {StateK}\r\n" +
            $"<b>BallotMeasure Support:</b> {Util.YesNo(PropositionSup)}\r\n" +
            $"<b>Show Panel Evaluations:</b> {Util.YesNo(ShowPanelEvals)}\r\n" +
            $"<b>Show Details of Unopposed Candidates:</b> {Util.YesNo(ShowUnoppDetails)} (Extra charge for 'Yes')\r\n" +
            $"<b>Donation URL:</b> {System.Net.WebUtility.HtmlEncode(DonationUrl)}\r\n" +
            $"<b>Home URL:</b> {System.Net.WebUtility.HtmlEncode(HomeUrl)}\r\n" +
            $"<b>Refer Friends URL:</b> {System.Net.WebUtility.HtmlEncode(ReferFriendsUrl)}\r\n" +
            $"<b>Social Title:</b> {System.Net.WebUtility.HtmlEncode(SocialTitle)}\r\n" +
            $"<b>Social Description:</b> {System.Net.WebUtility.HtmlEncode(SocialDescr)}\r\n" +
            $"<b>Twitter Text:</b> {System.Net.WebUtility.HtmlEncode(TwitterText)}\r\n" +
            $"<b>Billing Contacts:</b>\r\n";

        // Uses a separate context that is disposed at the end of the block, so both contact
        // queries run and are materialized with ToArray inside it.
        using (var c = DbContextFactory.NewContext<VGContext>(300))
        {
            // Lists this partner's persons whose PartnerBillingRep flag is set. When none match,
            // the Billing Contacts heading is followed directly by the promotions heading.
            foreach (var p in c.PersTs.Where(p => p.PartnerBillingRep && p.PartnerK == PartnerK).ToArray())
            {
                Message += $"&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;{WebUtility.HtmlEncode(p.FullName)}, {WebUtility.HtmlEncode(p.Email)}\r\n";
            }
            Message += $"<b>Contacts for Promotions:</b>\r\n";
            // A person flagged as both billing and promotion rep is listed under both headings.
            foreach (var p in c.PersTs.Where(p => p.PartnerPromoRep && p.PartnerK == PartnerK).ToArray())
            {
                Message += $"&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;{WebUtility.HtmlEncode(p.FullName)}, {WebUtility.HtmlEncode(p.Email)}\r\n";
            }
        }

        return Message;
    }

}
