/*
 * Carries one endorser's data: weight, importance and status keys, descriptive text, and
 * navigations to the partner, the vote-rating weight and the ballot-measure link rows. Required
 * text rejects null, empty or whitespace-only values, StringLength caps each length, and
 * Unicode(false) maps the text to non-Unicode columns.
 */
using PRIVEMEX.Data.Db.VG;
namespace PRIVEMEX.Data.Models.VG;

public class EndorserBallotMeasureModel
{
    [Key]
    public int EndorserK { get; set; }

    public int WeightK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string Title { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5000)]
    [Unicode(false)]
    public string Description { get; set; }

    /// <summary>
    /// The only text field without Required, so VgPartnerK may be null; it holds at most 10
    /// characters.
    /// </summary>
    [StringLength(10)]
    [Unicode(false)]
    public string VgPartnerK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string Url { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(500)]
    [Unicode(false)]
    public string UrlFacebook { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5000)]
    [Unicode(false)]
    public string ContactInfo { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5000)]
    [Unicode(false)]
    public string Notes { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Unicode(false)]
    public string NotesContactLog { get; set; }

    public byte ImportanceK { get; set; }

    public byte EndorserStatusK { get; set; }

    public PartnerModel Partner { get; set; }
   
    public VoteRatingWeightModel VoteRatingWeight { get; set; }
   
    /// <summary>
    /// Starts as an empty list, so callers can add links without a null check.
    /// </summary>
    public List<BallotMeasureEndorserLinkModel> BallotMeasureEndorserLinks { get; set; } = new List<BallotMeasureEndorserLinkModel>();

}
