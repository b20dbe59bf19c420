/*
 * Loads donation data onto a PersonModel and scores it, each method opening its own VGContext. The
 * two Load methods fill a candidate's donation lists from stored procedures, only when a list is
 * missing or forceReload is set. GetScoringOrgs turns legislator donation rows into
 * per-organization average scores, and PvrAverage reduces those to one rounded byte for either the
 * positive-weight or the negative-weight organizations. AddToPreviousSearchWords records a search
 * phrase against a donor row.
 */
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Libs
{
    public static class DonationsUtil
    {
        public static async Task LoadCandidateDonations(PersonModel candidate, bool forceReload = false)
        {
            // Both lists reload together, so one missing list refreshes both; the true call is
            // stored in DonationsFrom and the false call in DonationsTo.
            if (forceReload || candidate.DonationsFrom == null || candidate.DonationsTo == null)
            {
                using VGContext vgContext = DbContextFactory.NewContext<VGContext>(180);

                StoredProcedures storedProcedures = new(vgContext);
                candidate.DonationsFrom = await storedProcedures.DonByCanWithYear(candidate.PersK, true);
                candidate.DonationsTo = await storedProcedures.DonByCanWithYear(candidate.PersK, false);
            }
        }

        public static async Task LoadCandidateLegislatorDonations(PersonModel candidate, bool forceReload = false)
        {
            if (forceReload || candidate.DonationsFromLegislators == null || candidate.DonationsToLegislators == null)
            {
                using VGContext vgContext = DbContextFactory.NewContext<VGContext>(180);
                // The date passed to DonLegDirect is today without a primary race, the loaded
                // election's day when office and election are present, and otherwise the office's
                // election looked up by OfficeK.
                DateTime elecDay;
                if (candidate?.PrimaryRace == null)
                {
                    elecDay = DateTime.Now.Date;
                }
                else if (candidate.PrimaryRace?.Office?.Election != null)
                {
                    elecDay = candidate.PrimaryRace.Office.Election.ElecDay;
                }
                else
                {
                    elecDay = vgContext.OfficeTs.Where(x => x.OfficeK == candidate.PrimaryRace.OfficeK)
                        .Include(x => x.ElecKNavigation).FirstOrDefault().ElecT.ElecDay;
                }

                StoredProcedures storedProcedures = new(vgContext);
                // Rows naming the candidate as legislator are dropped, duplicates removed by the
                // result type's equality, and the rest sorted by LegislatorLastFirst; true goes to
                // DonationsToLegislators, false to DonationsFromLegislators.
                candidate.DonationsToLegislators = (await storedProcedures.DonLegDirect(candidate.PersK, elecDay, true))
                    .Where(x => x.LegislatorPersK != candidate.PersK)
                    .Distinct().OrderBy(x => x.LegislatorLastFirst).ToList(); // eliminate donations to own self
                candidate.DonationsFromLegislators = (await storedProcedures.DonLegDirect(candidate.PersK, elecDay, false))
                    .Where(x => x.LegislatorPersK != candidate.PersK)
                    .Distinct().OrderBy(x => x.LegislatorLastFirst).ToList();
            }
        }

        /// <summary>
        /// Rows with zero OrgWeightK are skipped, the rest grouped by VRatingOrgK, and each group's
        /// ScorePercent is the mean of its non-null ScoreMainPct values, e.g. 60, 80 and null give
        /// 70, while all nulls give null.
        /// </summary>
        public static async Task<List<ScoringOrg>> GetScoringOrgs(List<DonLegDirectResult> donLegDirectList)
        {
            // Without donations there is nothing to score; return null.
            if (donLegDirectList == null || donLegDirectList.Count < 1)
            {
                return null;
            }

            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(180);

            // Keyed by VRatingOrgK so each group below finds its org without another query.
            Dictionary<int, VRatingOrgT> allWeightedOrgs =
                await vgContext.VRatingOrgTs.Where(x => x.WeightK != 0)
                    .AsNoTracking().ToDictionaryAsync(x => x.VRatingOrgK);

            return donLegDirectList
                .Where(x => x.OrgWeightK != 0)
                .GroupBy(x => x.VRatingOrgK)
                .Select(gr => new ScoringOrg()
                {
                    VRatingOrgT = allWeightedOrgs[gr.Key],
                    ScorePercent = gr.Select(g => g.ScoreMainPct == null ? (double?)null : g.ScoreMainPct).Average()
                })
                .ToList();
        }

        /// <summary>
        /// Calculate the average for a set of ScoringOrgs
        /// </summary>
        /// <param name="orgs">the scoring orgs</param>
        /// <param name="isConserv">whether conserv or progres</param>
        /// <returns>the rounded int score</returns>
        public static byte? PvrAverage(List<ScoringOrg> orgs, bool isConserv)
        {
            double? rawAverage;

            // Positive WeightK selects one side and negative the other; Average skips null scores
            // and yields null for an empty selection, and Math.Round rounds halves to even, so
            // scores 84 and 85 average 84.5 and become 84.
            if (isConserv)
            {
                // OrderBy ScorePercent and ThenBy VRatingOrgK to assure dependable code.
                rawAverage = orgs.Where(o => o.VRatingOrgT.WeightK > 0)
                  .OrderBy(o => o.ScorePercent)
                  .ThenBy(o => o.VRatingOrgT.VRatingOrgK)
                  .Select(o => o.ScorePercent)
                  .Average();
            }
            else
            {
                // OrderBy ScorePercent and ThenBy VRatingOrgK to assure dependable code.
                rawAverage = orgs.Where(o => o.VRatingOrgT.WeightK < 0)
                  .OrderBy(o => o.ScorePercent)
                  .ThenBy(o => o.VRatingOrgT.VRatingOrgK)
                  .Select(o => o.ScorePercent)
                  .Average();
            }

            return rawAverage == null ? null : (byte)Math.Round((double)rawAverage);
        }

        public static void AddToPreviousSearchWords(string searchName, DonT donT)
        {
            // Blank searches, and searches that standardize to the same words as the donor row's
            // Text, store nothing.
            if (searchName.IsNullOrWhiteSpace())
            {
                return;
            }

            string normalizedSearchWords = StringUtil.StandardizeSearchWords(searchName);
            if (normalizedSearchWords == StringUtil.StandardizeSearchWords(donT.Text))
            {
                return;
            }

            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            // Duplicates are found on the standardized form, while SearchWords keeps the search
            // with only punctuation removed.
            if (!vgContext.DonPrevSearchTs.Any(x => x.DonK == donT.DonK && x.StandardizedSW == normalizedSearchWords))
            {
                vgContext.DonPrevSearchTs.Add(new DonPrevSearchT
                {
                    DonK = donT.DonK,
                    StandardizedSW = normalizedSearchWords,
                    SearchWords = StringUtil.RemovePunctuation(searchName)
                });
            }

            vgContext.SaveChanges();
        }
    }
}
