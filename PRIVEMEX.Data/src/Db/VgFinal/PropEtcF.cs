/*
 * An entity class with no mapping attributes. Its navigations point to the ElecF and OfficeTypeFN
 * rows whose keys share the names ElecK and OfficeTypeK.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal;

public partial class PropEtcF
{
    public int ElecK { get; set; }

    public int OfficeTypeK { get; set; }

    /// <summary>
    /// BallotSeqK and Icon are bytes, so each holds 0 to 255.
    /// </summary>
    public byte BallotSeqK { get; set; }

    public int PropEtcK { get; set; }

    public string Text { get; set; }

    public byte Icon { get; set; }

    public string Recommendation { get; set; }

    public string BallotLanguage { get; set; }

    public string Details { get; set; }

    public string PartnerKs { get; set; }

    public virtual ElecF ElecKNavigation { get; set; }

    public virtual OfficeTypeFN OfficeTypeKNavigation { get; set; }
}
