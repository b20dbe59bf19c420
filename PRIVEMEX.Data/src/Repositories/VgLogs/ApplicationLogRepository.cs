/*
 * Queries and deletes rows of the VoterSiteApplicationLogTs table in VgLogsContext, mapping
 * results to VoterSiteApplicationLogModel with the injected AutoMapper instance; each method opens
 * its own context and disposes it on return.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using EFCore.BulkExtensions;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VgLogs;
using Microsoft.EntityFrameworkCore;


namespace PRIVEMEX.Data.Repositories.VgLogs
{
    public class ApplicationLogRepository : IApplicationLogRepository
    {
        /// <summary>
        /// Converts log entities to models after each query.
        /// </summary>
        internal readonly IMapper _mapper;

        public ApplicationLogRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Filters combine with AND and a null or empty list returns every log row;
        /// includeProperties is split on commas, with empty entries dropped, before each Include.
        /// </summary>
        public async Task<IEnumerable<VoterSiteApplicationLogModel>> GetAsync(List<Expression<Func<VoterSiteApplicationLogT, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgLogsContext>();

            IQueryable<VoterSiteApplicationLogT> query = context.VoterSiteApplicationLogTs;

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

            // Materializes the full result set before mapping, since the context is disposed when
            // the method returns.
            var raw = await query.ToListAsync();

            return _mapper.Map<List<VoterSiteApplicationLogT>, IEnumerable<VoterSiteApplicationLogModel>>(raw);
        }

        public async Task Delete(VoterSiteApplicationLogModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VgLogsContext>();

            // Matches on Id, and a row that no longer exists leaves nothing to remove, so the
            // method returns without saving; more than one match would make SingleOrDefaultAsync
            // throw.
            var objToDelete = await context.VoterSiteApplicationLogTs.Where(x => x.Id == entityToDelete.Id).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.VoterSiteApplicationLogTs.Remove(objToDelete);

                await context.SaveChangesAsync();
            }
        }
    }
}
