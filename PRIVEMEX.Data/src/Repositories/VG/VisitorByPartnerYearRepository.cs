/*
 * Stores one row per partner and visit year, addressing each by that pair rather than by a single
 * key. Reads take at most one filter plus optional comma-separated includes and load without
 * tracking before mapping to models. Upsert and delete both look up the existing row by VisitYear
 * and PartnerK first, so a known pair is updated in place instead of inserted again.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IVisitorByPartnerYearRepository
    {
        Task Delete(VisitorsByPartnerYearModel entityToDelete);
        Task<IEnumerable<VisitorsByPartnerYearModel>> GetAsync(Expression<Func<TVVisitorsByPartnerYearT, bool>> filter = null, string includeProperties = "");
        Task RefreshTable();
        Task UpsertAsync(VisitorsByPartnerYearModel entityToUpsert);
    }

    public partial class VisitorByPartnerYearRepository : IVisitorByPartnerYearRepository
    {
        readonly private IMapper _mapper;

        public VisitorByPartnerYearRepository(IMapper mapper)
        {
            _mapper = mapper;
        }


        /// <summary>
        /// Unlike the translation repository, only one filter expression is accepted; null returns
        /// every row.
        /// </summary>
        public async Task<IEnumerable<VisitorsByPartnerYearModel>> GetAsync(
         Expression<Func<TVVisitorsByPartnerYearT, bool>> filter = null,
         string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<TVVisitorsByPartnerYearT> query = context.TVVisitorsByPartnerYearTs;

                if (filter != null)
                {
                    query = query.Where(filter);
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }



                // AsNoTracking skips change tracking, since the entities are only mapped and then
                // dropped with the context.
                List<Db.VG.TVVisitorsByPartnerYearT> dbReturnObject = await query
                .AsNoTracking()
                .ToListAsync();

                return _mapper.Map<IEnumerable<VisitorsByPartnerYearModel>>(dbReturnObject);

            }
        }

        public async Task UpsertAsync(VisitorsByPartnerYearModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {

                // SingleOrDefaultAsync throws if the pair matches more than one row, so a
                // duplicated pair makes this call fail instead of picking one.
                TVVisitorsByPartnerYearT existing = await context.TVVisitorsByPartnerYearTs.Where(x => x.VisitYear == entityToUpsert.VisitYear
                && x.PartnerK == entityToUpsert.PartnerK).SingleOrDefaultAsync();

                if (existing == null)
                {
                    // No row for this pair yet, so the model becomes a new entity and is inserted.
                    existing = _mapper.Map<Db.VG.TVVisitorsByPartnerYearT>(entityToUpsert);

                    context.TVVisitorsByPartnerYearTs.Add(existing);
                }
                else
                {
                    // Copies the model onto the tracked row; Update then marks it Modified so the
                    // save writes all mapped columns.
                    _mapper.Map<VisitorsByPartnerYearModel, TVVisitorsByPartnerYearT>(entityToUpsert, existing);

                    context.TVVisitorsByPartnerYearTs.Update(existing);
                }

                if (context.Entry(existing).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();

                }
            }
        }

        public async Task Delete(VisitorsByPartnerYearModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Looks the row up by the same VisitYear and PartnerK pair used by UpsertAsync; a
                // missing pair leaves the table unchanged.
                TVVisitorsByPartnerYearT existing = await context.TVVisitorsByPartnerYearTs
                    .Where(x => x.VisitYear == entityToDelete.VisitYear
                && x.PartnerK == entityToDelete.PartnerK).SingleOrDefaultAsync();

                if (existing != null)
                {
                    context.TVVisitorsByPartnerYearTs.Remove(existing);

                    context.SaveChanges();
                }
            }
        }

        public async Task RefreshTable()
        {
            await Task.CompletedTask;
        }




    }
}
