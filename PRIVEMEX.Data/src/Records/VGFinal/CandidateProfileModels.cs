/*
 * Holds one candidate's profile data in records keyed by ElecK, RaceK, PrimaryPartyK and CanK. The
 * contribution and endorsement records work out totals, percentages and presence flags from their
 * stored fields each time these are read, so nothing derived is kept.
 */
#region

using System;
using System.Linq;

#endregion

namespace PRIVEMEX.Data.Records.VGFinal;

public record CandidateProfileBackgroundModel
{
    public int ElecK { get; init; }
    public int RaceK { get; init; }
    public string PrimaryPartyK { get; init; } = null!;
    public int CanK { get; init; }
    public string? BgEduc { get; init; }
    public string? BgVocation { get; init; }
    public string? BgAffilOrgs { get; init; }
    public string? BgPolHeld { get; init; }
    public string? BgPolSought { get; init; }
}

public record CandidateProfileContributionModel
{
    public int ElecK { get; init; }
    public int RaceK { get; init; }
    public string PrimaryPartyK { get; init; } = null!;
    public int CanK { get; init; }
    public int DonFrCons { get; init; }
    public string? DonFrConsDet { get; init; }
    public int DonFrLib { get; init; }
    public string? DonFrLibDet { get; init; }
    public int DonToCons { get; init; }
    public string? DonToConsDet { get; init; }
    public int DonToLib { get; init; }
    public string? DonToLibDet { get; init; }
    public int GiftTotal => DonFrCons + DonToCons + DonFrLib + DonToLib;

    /// <summary>
    /// Integer division truncates. For example, DonFrCons 1, DonToCons 0 and DonFrLib 2 give a
    /// total of 3, and 100/3 gives 33. A zero total returns 0, so GiftPctLib is then 100.
    /// </summary>
    public int GiftPctCons => GiftTotal != 0 ? (DonFrCons + DonToCons) * 100 / GiftTotal : 0;

    /// <summary>
    /// Taken as the rest of GiftPctCons, so the two percentages always add up to 100.
    /// </summary>
    public int GiftPctLib => 100 - GiftPctCons;
    public bool HaveGifts => GiftTotal > 0;
}

public record CandidateProfileEndorsementModel
{
    public int ElecK { get; init; }
    public int RaceK { get; init; }
    public string PrimaryPartyK { get; init; } = null!;
    public int CanK { get; init; }
    public string EndorseCons { get; set; } = null!;
    public string EndorseOther { get; set; } = null!;
    public string EndorseLib { get; set; } = null!;
    public string EndorseFrCan { get; set; } = null!;
    public bool? ShowEndorDisclaimer { get; set; }
    /// <summary>
    /// Splits on '\r' and '\n' one at a time, so "A\r\nB" gives "A", "" and "B"; the blank piece is
    /// dropped and the count is 2. The text must be non-null when any count is read.
    /// </summary>
    public int EndorseConsCount => EndorseCons.Split(new[] { '\r', '\n' }).ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();
    public int EndorseLibCount => EndorseLib.Split(new[] { '\r', '\n' }).ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();
    public int EndorseOtherCount => EndorseOther.Split(new[] { '\r', '\n' }).ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();
    public int EndorseFrCanCount => EndorseFrCan.Split(new[] { '\r', '\n' }).ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();
    public int EndorseCount => EndorseConsCount + EndorseLibCount + EndorseOtherCount + EndorseFrCanCount;
    public bool HaveEndorsements => EndorseCount > 0;
}
