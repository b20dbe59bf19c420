/*
 * Reads and updates ExEntityT rows through VgContribsContext and maps them to models with
 * AutoMapper. Each method opens its own context from DbContextFactory and disposes it before
 * returning, so no tracked entities carry over between calls. Callers can run raw SQL, point a set
 * of entities at one donor, or fetch entities in a fixed sort order.
 */
using AutoMapper;

using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgContribs;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgContribs;

using Microsoft.EntityFrameworkCore;

using Newtonsoft.Json;

namespace PRIVEMEX.Data.Repositories.VgContribs
{
    public class VgContribsRepository : PriveMexContribsRepository
    {
        internal readonly IMapper _mapper;

        public VgContribsRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public string DatabaseName()
        {
            using VgContribsContext context = DbContextFactory.NewContext<VgContribsContext>();
            return context.DatabaseName();
        }

        /// <summary>
        /// Runs the SQL text as given and returns the affected-row count reported by the database
        /// provider.
        /// </summary>
        public async Task<int> ExecuteSQLRaw(string sql)
        {
            using VgContribsContext context = DbContextFactory.NewContext<VgContribsContext>();
            int result = await context.Database.ExecuteSqlRawAsync(sql);
            return result;
        }

        /// <summary>
        /// Loads every entity whose key is in exEntityKs, sets its DonK to the donor's, saves
        /// synchronously and returns how many rows were loaded. Keys with no row are skipped, so an
        /// empty or unmatched list returns 0. Any error is logged and rethrown.
        /// </summary>
        public async Task<int> AssignDisplayNameToEntity(DonorModel donor, List<int> exEntityKs)
        {
            try
            {
                using VgContribsContext context = DbContextFactory.NewContext<VgContribsContext>();
                List<ExEntityT> results = await context.ExEntityTs.Where(x => exEntityKs.Contains(x.ExEntityK)).ToListAsync();
                foreach (ExEntityT exEntity in results)
                {
                    exEntity.DonK = donor.DonK;
                }
                context.SaveChanges();

                return results.Count;
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Keys with no matching row are simply absent from the result. Rows are read without
        /// tracking and sorted by name, then state, city, address and zip, so two entities with the
        /// same name are ordered by state.
        /// </summary>
        public async Task<IEnumerable<ExEntityModel?>> GetAsync(List<int> donorEntityKList)
        {
            using VgContribsContext context = DbContextFactory.NewContext<VgContribsContext>();
            List<ExEntityT> resultList = await context.ExEntityTs
                                                    .AsNoTracking()
                                                    .Where(e => donorEntityKList.Contains(e.ExEntityK))
                                                    .OrderBy(e => e.ExName)
                                                    .ThenBy(e => e.ExState)
                                                    .ThenBy(e => e.ExCity)
                                                    .ThenBy(e => e.ExAddress)
                                                    .ThenBy(e => e.ExZip)
                                                    .ToListAsync();

            return _mapper.Map<List<ExEntityT>, IEnumerable<ExEntityModel>>(resultList);
        }
    }
}
