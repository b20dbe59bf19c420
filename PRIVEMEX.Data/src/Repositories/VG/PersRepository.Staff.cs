/*
 * Reads staff people from the VG database and maps them to PersonModel objects, and fills in extra
 * data on a single PersT entity. Each method opens its own context from
 * DbContextFactory.NewContext with an argument of 300 and disposes it when the method returns, so
 * the only state shared between methods is _mapper. The two public list methods join persons to
 * StaffPositionNs, keep only certain position keys and load the same set of navigations. The
 * private loaders change the PersT passed to them rather than returning data.
 */
using AutoMapper;
using EFCore.BulkExtensions;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class PersRepository : IPersRepository
    {
        public async Task<IEnumerable<PersonModel>> GetTrainingStaff()
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // Only persons whose StaffPositionK is 70 are kept. The Include calls come after
            // Select(h => h.p), so they load the navigations on each PersT that is returned.
            var entity = await context.PersTs
                .Join(context.StaffPositionNs, p => p.StaffPositionK, st => st.StaffPositionK, (p, st) => new { p, st }).Where(h => h.st.StaffPositionK == 70).Select(h => h.p)
                .Include(p => p.StateKNavigation)
                .Include(p => p.PartnerKNavigation)
                .Include(p => p.TrainingKNavigation)
                .Include(p => p.StaffPositionKNavigation)
                .Include(p => p.PersActiveTypeKNavigation)
                .Include(p => p.StaffOnboardingStatusKNavigation)
                .ToListAsync();
            // A query with no matching rows maps to an empty list, not null.
            return _mapper.Map<List<PersT>, List<PersonModel>>(entity);
        }

        public async Task<IEnumerable<PersonModel>> GetStaff()
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // This query has the same shape as GetTrainingStaff, but it keeps the position keys
            // 70, 60 and 50.
            var entity = await context.PersTs
                .Join(context.StaffPositionNs, p => p.StaffPositionK, st => st.StaffPositionK, (p, st) => new { p, st }).Where(h => h.st.StaffPositionK == 70 || h.st.StaffPositionK == 60 || h.st.StaffPositionK == 50).Select(h => h.p)
                .Include(p => p.StateKNavigation)
                .Include(p => p.PartnerKNavigation)
                .Include(p => p.TrainingKNavigation)
                .Include(p => p.StaffPositionKNavigation)
                .Include(p => p.PersActiveTypeKNavigation)
                .Include(p => p.StaffOnboardingStatusKNavigation)
                .ToListAsync();
            return _mapper.Map<List<PersT>, List<PersonModel>>(entity);
        }

        private static async Task LoadRaceWon(PersT persT)
        {
            // A RaceWonK of zero or less skips the query, and RaceWonKNavigation is left
            // unchanged.
            if (persT.RaceWonK > 0)
            {
                using var context = DbContextFactory.NewContext<VGContext>(300);
                // Each chain starts again with Include(OfficeKNavigation) so that several separate
                // branches under the same office are loaded.
                var raceQuery = from r in context.RaceTs.Where(x => x.RaceK == persT.RaceWonK)
                                .Include(x => x.OfficeKNavigation).ThenInclude(x => x.ElecKNavigation)
                                .Include(x => x.OfficeKNavigation).ThenInclude(x => x.SurveyKNavigation)
                                .Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLs).ThenInclude(x => x.TranslationDataT)
                                .Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLevelKNavigation).ThenInclude(x => x.OfficeLevelLs).ThenInclude(x => x.TranslationDataT)
                                .Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeTypeKNavigation)
                                select r;
                var races = await raceQuery.ToListAsync();
                // The value is null when no race matches, and SingleOrDefault throws if more than
                // one race matches.
                persT.RaceWonKNavigation = races.SingleOrDefault();
            }
        }

        private static async Task LoadAddresses(PersT persT)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var addressQuery = context.AddrTs.Where(x => x.PersK == persT.PersK);
            // The query result replaces the existing AddrTs collection. It is empty when the
            // person has no addresses.
            persT.AddrTs = await addressQuery.ToListAsync();
        }

        public async Task<string> GetPersFullNameByID(int persK)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var persFullName = await context.PersTs
                .Where(p => p.PersK == persK)
                .Select(x => x.FullName)
                .FirstOrDefaultAsync();

            // Returns an empty string when there is no person with this key or when FullName is
            // null.
            return persFullName ?? "";
        }
    }
}
