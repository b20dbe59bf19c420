/*
 * Reads, inserts or updates, and deletes endorser rows (EndorserT) and endorser-to-candidate link
 * rows (EndorserR), converting between entities and models with the injected mapper. Every method
 * opens its own VGContext from DbContextFactory, passing 300, and disposes it on return, so no
 * tracked entities carry over between calls. Reads take an optional filter expression and a
 * comma-separated list of navigation paths to include. Upserts find the stored row by key, then
 * either map the model onto it or add a newly mapped entity, and save. EndorserModel and
 * EndorserBallotMeasureModel are two model shapes over the same EndorserT rows.
 */
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class EndorserRepository : IEndorserRepository
    {
        private readonly IMapper _mapper;
        public EndorserRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task<IEnumerable<EndorserModel>> GetAsync(Expression<Func<EndorserT, bool>> filter = null
            , string includeProperties = "")
        {
            // The context lives only for this call, so the returned models must not depend on lazy
            // loading after it is disposed.
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<EndorserT> query = context.EndorserTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // RemoveEmptyEntries drops blanks but does not trim, so "Owner,,Links" yields two
                // includes while "Owner, Links" passes " Links" with its leading space.
                foreach (string includeProperty in includeProperties.Split(new[] { ',' }
                             , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // The entities are materialized untracked because the context is disposed right after
            // mapping and nothing is saved from them.
            var objs = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<EndorserT>, IEnumerable<EndorserModel>>(objs);
        }

        public async Task UpsertAsync(EndorserModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            
            // SingleOrDefaultAsync yields null when no row has this EndorserK, which selects the
            // insert branch, and throws if more than one row matches.
            var objToUpsert = await context.EndorserTs.Where(x => x.EndorserK == entityToUpsert.EndorserK).SingleOrDefaultAsync();

            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<EndorserModel, EndorserT>(entityToUpsert);
                context.EndorserTs.Add(objToUpsert);
            }
            else
            {
                // Mapping onto the loaded entity overwrites its values in place, so fields the
                // mapper copies from the model replace the stored ones.
                _mapper.Map(entityToUpsert, objToUpsert);
                context.EndorserTs.Update(objToUpsert);
            }

            // Add leaves the entry Added and Update leaves it Modified, so either branch reaches
            // SaveChangesAsync here.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged) 
            {
                await context.SaveChangesAsync();
            }
        }

        public async Task Delete(EndorserModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            // No exception is raised when the key is absent; the method simply returns without
            // saving.
            var objToDelete = await context.EndorserTs.Where(x => x.EndorserK == entityToDelete.EndorserK).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.EndorserTs.Remove(objToDelete);

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Same query path as the EndorserModel read, but the rows are projected to the
        /// ballot-measure model shape.
        /// </summary>
        public async Task<IEnumerable<EndorserBallotMeasureModel>> GetEndorserBallotMeasureAsync(Expression<Func<EndorserT, bool>> filter = null
            , string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<EndorserT> query = context.EndorserTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split(new[] { ',' }
                             , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var objs = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<EndorserT>, IEnumerable<EndorserBallotMeasureModel>>(objs);
        }

        public async Task UpsertAsync(EndorserBallotMeasureModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            
            // The lookup uses EndorserK only, as in the EndorserModel upsert, so both model shapes
            // write to the same row.
            var objToUpsert = await context.EndorserTs.Where(x => x.EndorserK == entityToUpsert.EndorserK).SingleOrDefaultAsync();

            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<EndorserBallotMeasureModel, EndorserT>(entityToUpsert);
                context.EndorserTs.Add(objToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.EndorserTs.Update(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) 
            {
                await context.SaveChangesAsync();
            }
        }

        public async Task Delete(EndorserBallotMeasureModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            var objToDelete = await context.EndorserTs.Where(x => x.EndorserK == entityToDelete.EndorserK).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.EndorserTs.Remove(objToDelete);

                context.SaveChanges();
            }
        }
        
        /// <summary>
        /// Overload chosen by the filter type: an EndorserR filter reads candidate link rows rather
        /// than endorser rows.
        /// </summary>
        public async Task<IEnumerable<EndorserCandidateLink>> GetAsync(Expression<Func<EndorserR, bool>> filter = null
            , string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<EndorserR> query = context.EndorserRs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split(new[] { ',' }
                             , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var objs = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<EndorserR>, IEnumerable<EndorserCandidateLink>>(objs);
        }

        public async Task UpsertAsync(EndorserCandidateLink entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            // A link row is identified by the pair CanK and EndorserK, so the same endorser may
            // link to several candidates.
            var objToUpsert = await context.EndorserRs.Where(x => x.CanK == entityToUpsert.CanK && x.EndorserK == entityToUpsert.EndorserK).SingleOrDefaultAsync();

            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<EndorserCandidateLink, EndorserR>(entityToUpsert);
                context.EndorserRs.Add(objToUpsert);
            }
            else
            {
                // The caller's model is changed here: it takes the stored CanEndorserK before
                // mapping, so the mapper writes back the row's own value. For example, a model
                // with CanK 5, EndorserK 7 and CanEndorserK 0 matching a row whose CanEndorserK is
                // 42 leaves both the model and the row at 42.
                entityToUpsert.CanEndorserK = objToUpsert.CanEndorserK;
                _mapper.Map(entityToUpsert, objToUpsert);
                context.EndorserRs.Update(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) 
            {
                await context.SaveChangesAsync();
            }
        }

        public async Task Delete(EndorserCandidateLink entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            // Deletion matches on the same CanK and EndorserK pair that the upsert uses.
            var objToDelete = await context.EndorserRs.Where(x => x.CanK == entityToDelete.CanK && x.EndorserK == entityToDelete.EndorserK).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.EndorserRs.Remove(objToDelete);

                context.SaveChanges();
            }
        }

    }
}
