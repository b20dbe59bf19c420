/*
 * Reads election-related rows for the voter guide and builds its links. PartnerTs and
 * QuestionAnswerNs query VGContext, while the running-mate lookups query VgFinalContext for
 * same-party candidates in one election, loading party, candidate data and race with its
 * candidates. The URL overloads reduce an election object to its ElecK and pass it to one
 * formatter per kind of link.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VgFinal;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Libs
{
    public static class ElectionUtil
    {
        public static IOrderedQueryable<PartnerT> PartnerTs()
        {
            // Organizing Orgs
            VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            // The context is not disposed here because this deferred query runs against it only
            // when the caller enumerates it; it keeps types 20 through 70 inclusive, excludes the
            // key lowercasing to privemex, and sorts by type descending then Text.
            return (from p in vgContext.PartnerTs.Cast<PartnerT>()
                    where p.PartnerTypeK >= 20 && p.PartnerTypeK <= 70 &
                          p.PartnerK.ToLower() != "privemex"
                    orderby p.PartnerTypeK descending, p.Text
                    select p);
        }

        public static List<QuestionAnswerN> QuestionAnswerNs(string type)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            // A null or empty type returns every row unordered; any other type is filtered and
            // ordered by Sequence.
            if (string.IsNullOrEmpty(type))
            {
                return vgContext.QuestionAnswerNs.ToList();
            }

            return vgContext.QuestionAnswerNs.Where(q => q.QA_Type == type)
                .OrderBy(o => o.Sequence).ToList();
        }

        public static CanF GetRunningMate(CanF presCanF)
        {
            using VgFinalContext vg = DbContextFactory.NewContext<VgFinalContext>(300);

            // A running mate is another candidate with the same election, party and race office
            // level; the first match is returned, or null.
            return vg.CanFs.Where(c => c.ElecK == presCanF.ElecK)
                .Where(c => c.RaceF.OfficeLevelK == presCanF.RaceF.OfficeLevelK)
                .Where(c => c.PartyK == presCanF.PartyK).Where(c => c.CanK != presCanF.CanK)
                .Include(can => can.PartyKNavigation)
                .Include(can => can.CanDataF)
                .Include(can => can.RaceF)
                .ThenInclude(race => race.CanFs)
                .FirstOrDefault();
        }

        public static CanF GetIfRunningMate(int elecK, int canK)
        {
            CanF runningMate = null;
            using VgFinalContext vg = DbContextFactory.NewContext<VgFinalContext>(300);
            CanF vpCanF = vg.CanFs
                .Where(c => c.ElecK == elecK)
                .Where(c => c.CanK == canK)
                .Include(can => can.PartyKNavigation)
                .Include(can => can.CanDataF)
                .Include(race => race.RaceF)
                .ThenInclude(race => race.CanFs)
                .FirstOrDefault();

            if (vpCanF != null)
            {
                // The candidate is returned only if its race is at US president level and another
                // same-party candidate sits at that level in the same election; otherwise null.
                bool isRunningInElection = vg.CanFs.Where(c => c.ElecK == vpCanF.ElecK)
                    .Where(c => c.RaceF.OfficeLevelK == (int)DbEnums.OfficeLevel.USPresident &&
                                c.RaceF.OfficeLevelK == vpCanF.RaceF.OfficeLevelK)
                    .Where(c => c.PartyK == vpCanF.PartyK).Where(c => c.CanK != vpCanF.CanK).Any();
                if (isRunningInElection == true)
                {
                    runningMate = vpCanF;
                }
            }
            return runningMate;
        }

        public static string GetPreviewURL(ElecF elecF, string email, string testSite)
        {
            return GetPreviewURL(elecF.ElecK, elecF.StateK, email, testSite);
        }

        public static string GetPreviewURL(ElectionModel election, string email, string testSite)
        {
            return GetPreviewURL(election.ElecK, election.StateK, email, testSite);
        }

        public static string GetPreviewURL(int elecK, string stateK, string email, string testSite)
        {
            // P is GetDeterministicHashCode over a string combining elecK and email, so it changes
            // with either value.
            int code = $"Staff{elecK}Preview{email}-today".GetDeterministicHashCode();
            return $"https://{testSite}ballotinfo.example/voter-guide/preview/elecK/{elecK}?P={code}" +
                $"&Email={email}&resetcache=1";
        }

        public static string GetElectionURL(ElecF elecF, string testSite)
        {
            return GetElectionURL(elecF.ElecK, testSite);
        }

        public static string GetElectionURL(ElectionModel election, string testSite)
        {
            return GetElectionURL(election.ElecK, testSite);
        }

        private static string GetElectionURL(int elecK, string testSite)
        {
            // Scheme-relative, so the link takes the scheme of the page showing it, unlike the
            // https preview link.
            return $"//{testSite}ballotinfo.example/voter-guide/eleck/{elecK}?resetcache=1";
        }

        public static string GetElectionURL(PRIVEMEX.Data.Models.VG.ElectionModel election, string testSite)
        {
            // This overload takes the VG ElectionModel and rejects null with ArgumentNullException
            // before reading ElecK.
            ArgumentNullException.ThrowIfNull(election, nameof(election));

            return GetElectionURL(election.ElecK, testSite);
        }

    }
}
