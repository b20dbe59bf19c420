/*
 * Integration tests for the partner repository and the per-year visitor repository. Each test
 * resolves them from a fresh DI scope and writes through them to the database. Keys are built from
 * random numbers, and every query filters on those keys, so rows left by other tests or earlier
 * runs stay out of the results. The endorsed-candidate test writes appointment rows straight into
 * the VG context and then reads them back through the partner repository. NewPartner supplies the
 * state, type, flags and empty text fields, so a test only has to give a key and a name.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class PartnerTests
{
    [Fact]
    public async Task PartnersAndTheirYearlyVisitorsAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var partners = scope.Get<IPartnerRepository>();
        var visitors = scope.Get<IVisitorByPartnerYearRepository>();
        // The random prefix is shared by both partners, so the StartsWith filter below returns
        // exactly the two rows this test inserts.
        var prefix = "p" + Random.Shared.Next(1000000);

        await partners.Insert(NewPartner(prefix + "a", "Alpha Church"));
        await partners.Insert(NewPartner(prefix + "b", "Beta Church"));
        await visitors.UpsertAsync(new VisitorsByPartnerYearModel { PartnerK = prefix + "a", PartnerName = "Alpha Church", VisitYear = 2026, UniqueVisitors = 10, TotalVisits = 15 });
        await visitors.UpsertAsync(new VisitorsByPartnerYearModel { PartnerK = prefix + "a", PartnerName = "Alpha Church", VisitYear = 2027, UniqueVisitors = 20, TotalVisits = 25 });

        // The partners are stored with StateK "TX", and the USState navigation is expected to read
        // that back as "Texas".
        Assert.Equal(new[] { (prefix + "a", "Alpha Church", "Texas"), (prefix + "b", "Beta Church", "Texas") },
            (await partners.GetAsync(p => p.PartnerK.StartsWith(prefix))).OrderBy(p => p.PartnerK).Select(p => (p.PartnerK, p.Text, p.USState.Text)));
        Assert.Equal(new[] { (2026, 10, 15), (2027, 20, 25) },
            (await visitors.GetAsync(v => v.PartnerK == prefix + "a")).OrderBy(v => v.VisitYear).Select(v => (v.VisitYear, v.UniqueVisitors, v.TotalVisits)));
    }

    [Fact]
    public async Task PartnerKeepsItsFieldsThroughInsertUpdateAndRead()
    {
        using var scope = TestHost.Provider.CreateScope();
        var partners = scope.Get<IPartnerRepository>();
        var partnerK = "p" + Random.Shared.Next(1000000);
        var partner = NewPartner(partnerK, "Gamma Church");
        // Both values differ from NewPartner's defaults of Affiliated and an unset flag, so
        // reading back "Gold" and true proves they were stored.
        partner.BallotMeasureSup = true;
        partner.PartnerTypeK = (byte)DbEnums.PartnerType.Gold;
        await partners.Insert(partner);

        var stored = partners.GetByID(partnerK);
        Assert.Equal((true, "Gold", "Texas"), (stored.BallotMeasureSup, stored.PartnerType.Text, stored.USState.Text));

        stored.Text = "Gamma Chapel";
        stored.BallotMeasureSup = false;
        await partners.Update(stored);
        await partners.Update(NewPartner("p-none", "Nobody"));
        var updated = Assert.Single(await partners.GetAsync(p => p.PartnerK == partnerK));
        Assert.Equal(("Gamma Chapel", false), (updated.Text, updated.BallotMeasureSup));
        Assert.Null(partners.GetByID("p-none"));
    }

    [Fact]
    public async Task EndorsedCandidatesAreThePartnersEligibleAppointeesOnce()
    {
        using var scope = TestHost.Provider.CreateScope();
        var partners = scope.Get<IPartnerRepository>();
        // The key is read both as the partner's key and as its endorser keys.
        var endorserK = Random.Shared.Next(1000000, 2000000);
        var partnerK = endorserK.ToString();
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // Tuple fields are partner key, endorser key, appointed candidate and ineligible flag.
            // Only rows whose partner and endorser keys both match, whose candidate is not null
            // and whose flag is not true should count: 101 (twice), 102. Row 103 is ineligible,
            // 104 has another endorser, 105 another partner, and one row has no candidate.
            foreach (var (rowPartnerK, rowEndorserK, canK, ineligible) in new (string, int, int?, bool?)[]
                { (partnerK, endorserK, 101, null), (partnerK, endorserK, 101, false), (partnerK, endorserK, 102, null), (partnerK, endorserK, null, null),
                  (partnerK, endorserK, 103, true), (partnerK, endorserK + 1, 104, null), ("other", endorserK, 105, null) })
                vg.ElecBoardAppointmentResultTs.Add(new ElecBoardAppointmentResultT { PartnerK = rowPartnerK, EndorserK = rowEndorserK, AppointedCanK = canK, IneligibleFlag = ineligible });
            vg.SaveChanges();
        }

        // Candidate 101 appears in two qualifying rows but is expected only once.
        Assert.Equal(new[] { 101, 102 }, (await partners.GetEndorsedCanKs(partnerK)).Order());
    }

    [Fact]
    public async Task VisitorsOfAPartnerYearAreReplacedThenDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var visitors = scope.Get<IVisitorByPartnerYearRepository>();
        var partnerK = "p" + Random.Shared.Next(1000000);
        await visitors.UpsertAsync(new VisitorsByPartnerYearModel { PartnerK = partnerK, PartnerName = "Delta", VisitYear = 2026, UniqueVisitors = 1 });
        await visitors.UpsertAsync(new VisitorsByPartnerYearModel { PartnerK = partnerK, PartnerName = "Delta", VisitYear = 2027, UniqueVisitors = 2 });

        // Same partner and year as the first upsert, so the 2026 row is replaced (1 becomes 9)
        // while 2027 keeps its value of 2.
        await visitors.UpsertAsync(new VisitorsByPartnerYearModel { PartnerK = partnerK, PartnerName = "Delta", VisitYear = 2026, UniqueVisitors = 9 });
        Assert.Equal(new[] { (2026, 9), (2027, 2) }, (await visitors.GetAsync(v => v.PartnerK == partnerK)).OrderBy(v => v.VisitYear).Select(v => (v.VisitYear, v.UniqueVisitors)));

        await visitors.Delete(new VisitorsByPartnerYearModel { PartnerK = partnerK, VisitYear = 2026 });
        // No 2025 row exists; the delete is expected to pass over it quietly, leaving only 2027.
        await visitors.Delete(new VisitorsByPartnerYearModel { PartnerK = partnerK, VisitYear = 2025 });
        Assert.Equal(2027, Assert.Single(await visitors.GetAsync(v => v.PartnerK == partnerK)).VisitYear);
    }

    internal static PartnerModel NewPartner(string partnerK, string text) => new()
    {
        PartnerK = partnerK, Text = text, StateK = "TX", PartnerTypeK = (byte)DbEnums.PartnerType.Affiliated, IsActive = true, ShowPanelEvals = true,
        HomeUrl = "", PrivPolicyUrl = "", DonationUrl = "", PrivateNotes = "", PartnerBlurb = "", ReferFriendsUrl = "", SocialTitle = "", SocialDescr = "",
        TwitterText = "", CdLinkUrl = "", CdLinkText = "",
    };
}
