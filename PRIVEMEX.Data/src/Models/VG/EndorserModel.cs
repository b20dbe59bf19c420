/*
 * Holds the same scalar fields and validation rules as EndorserBallotMeasureModel, but its
 * navigations are virtual. Its collection holds BallotMeasureEndorserR rows rather than link
 * models. Required text rejects null, empty or whitespace-only values, StringLength caps lengths,
 * and Unicode(false) maps the text to non-Unicode columns.
 */
using PRIVEMEX.Data.Db.VG;
namespace PRIVEMEX.Data.Models.VG;

public class EndorserModel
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

    /// <summary>
    /// Has no StringLength, so validation does not cap its length.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [Unicode(false)]
    public string NotesContactLog { get; set; }

    public byte ImportanceK { get; set; }

    public byte EndorserStatusK { get; set; }

    public virtual PartnerModel Partner { get; set; }

    public virtual VoteRatingWeightModel VoteRatingWeight { get; set; }

    /// <summary>
    /// Not initialised, so it stays null until it is assigned or loaded.
    /// </summary>
    public virtual ICollection<BallotMeasureEndorserR> BallotMeasureEndorserRs { get; set; }
}
