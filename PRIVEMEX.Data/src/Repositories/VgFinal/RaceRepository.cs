/*
 * Reads and writes RaceF rows through VgFinalContext and maps them to RaceModel with AutoMapper,
 * opening a short-lived context for each call. Upsert and Delete find a race by RaceK, ElecK and
 * PrimaryPartyK, while GetByID matches only RaceK and ElecK. After Upsert saves, it copies the
 * database-assigned keys back onto the model passed in and onto its languages.
 */
using AutoMapper;

using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgFinal;

using Microsoft.EntityFrameworkCore;

using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    public class RaceRepository : IRaceRepository
    {
        internal readonly IMapper _mapper;

        public RaceRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Each filter is chained with Where, so a row must satisfy all of them, and a null or
        /// empty list returns every race. includeProperties is a comma-separated list of navigation
        /// paths with empty pieces dropped, so "RaceLs," adds one Include for RaceLs.
        /// </summary>
        public async Task<IEnumerable<RaceModel>> GetAsync(
            List<Expression<Func<RaceF, bool>>>? filterList = null,
            string includeProperties = "")
        {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<RaceF> query = context.RaceFs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var resultList = await query.ToListAsync();

            return _mapper.Map<List<RaceF>, IEnumerable<RaceModel>>(resultList);
        }

        /// <summary>
        /// Matches on RaceK and ElecK only. If several rows share those two values, for example
        /// with different PrimaryPartyK, SingleOrDefault throws. If no row matches, null is passed
        /// to the mapper.
        /// </summary>
        public RaceModel GetByID(int raceK, int elecK)
        {
            var raceF = GetRaceTByID(raceK, elecK);
            var race = _mapper.Map<RaceF, RaceModel>(raceF);
            return race;
        }

        public async Task Upsert(RaceModel entityToUpsert)
        {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
            // The lookup uses all three key parts, and more than one match makes
            // SingleOrDefaultAsync throw.
            RaceF? objToUpsert = await context.RaceFs.Where(x => x.RaceK == entityToUpsert.RaceK &&
                                                           x.ElecK == entityToUpsert.ElecK &&
                                                           x.PrimaryPartyK == entityToUpsert.PrimaryPartyK).SingleOrDefaultAsync();

            if (objToUpsert != null)
            {
                // Copies the model's values onto the tracked entity. Update then marks it modified
                // so it is written on save.
                _mapper.Map(entityToUpsert, objToUpsert);

                context.RaceFs.Update(objToUpsert);
            }
            else
            {
                // No existing row, so a new entity is built from the model and added for insert.
                objToUpsert = _mapper.Map<RaceF>(entityToUpsert);
                context.RaceFs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != Microsoft.EntityFrameworkCore.EntityState.Deleted)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // Copies the RaceK held by the entity after the save back to the caller's
                    // model, which matters when the row was just inserted.
                    entityToUpsert.RaceK = objToUpsert.RaceK;

                    // Each model language must match exactly one RaceLs entry by CultureInfoK,
                    // compared in lowercase. A missing or duplicate match makes Single throw, and
                    // the catch logs and rethrows. The matched RaceLanguageK is copied back to the
                    // language.
                    foreach (var language in entityToUpsert.Languages)
                    {
                        var raceL = objToUpsert.RaceLs.Single(x => x.CultureInfoK.ToLower() == language.CultureInfoK.ToLower());
                        language.RaceLanguageK = raceL.RaceLanguageK;
                    }
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Removes the row matching all three key parts. If none exists, nothing is saved and no
        /// error is raised.
        /// </summary>
        public async Task Delete(RaceModel entityToDelete)
        {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
            var objToDelete = await context.RaceFs.Where(x =>
                                        x.RaceK == entityToDelete.RaceK &&
                                        x.ElecK == entityToDelete.ElecK && 
                                        x.PrimaryPartyK == entityToDelete.PrimaryPartyK).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.RaceFs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }

        public async Task<int> GetCandidateCountForRace(int raceK, int elecK)
        {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
            // All matching candidate rows are loaded into memory and then counted there.
            var canList = (await context.CanFs.Where(x => x.RaceK == raceK && x.ElecK == elecK).ToListAsync()).Count();
            return canList;
        }

        /// <summary>
        /// Opens and disposes its own context, so the returned entity is no longer tracked by any
        /// context.
        /// </summary>
        private static RaceF GetRaceTByID(int raceK, int elecK)
        {
            using (VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>())
            {
                RaceF entity = context.RaceFs.Where(p => p.RaceK == raceK && p.ElecK == elecK).SingleOrDefault();
                return entity;
            }
        }
    }
}
