using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class ReportRepository
    {
        /// <summary>
        /// Load one or more ReportResult (aka, gRT tokens) using criteria provided by the caller
        /// </summary>
        /// <param name="filter">The filter to be applied to the query returning the data by repo definition</param>
        /// <param name="includeProperties">Comma-seperated list of related collections to load along with the primary results.  <b>NOTE</b>:
        /// The method allows for nested loads indicated using a '.'</param>
        /// <returns>An IEnumerable containing a list of ReportResultModel records</returns>
        public async Task<IEnumerable<ReportResultModel>> GetReportResultAsync(Expression<Func<ReportResultT, bool>> filter = null, string includeProperties = "")
        {
            // Results are read only. Changes made to the returned models are never tracked.
            IQueryable<ReportResultT> query = context.ReportResultT.AsNoTracking();

            // With no filter, every row in the table is returned.
            if (filter != null)
            {
                query = query.Where(filter);
            }

            // RemoveEmptyEntries means an empty string, or stray commas as in "a,,b", adds no
            // include.
            string[] includeProperties_split = includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Split never returns null, so this guard has no effect.
            if (includeProperties_split != null)
                    includeProperties_split = includeProperties_split.Select(x => x.Trim()).ToArray();

            // Nested navigations can be loaded with a dotted path such as "A.B".
            if (includeProperties_split != null && includeProperties_split.Length > 0)
            {
                foreach (string includeProperty in includeProperties_split)
                {
                    // An unknown property name throws when the query runs.
                    query = query.Include(includeProperty);
                }
            }

            // The query runs synchronously here even though the method is async.
            var r =  query.Select(p => new ReportResultModel(p)).ToList();

            return r;
        }

        /// <summary>
        /// Checks for the presence of a token with the provided key
        /// </summary>
        /// <param name="id">Integer -- primary key for the GrT row to be retrieved</param>
        /// <returns></returns>
        public async Task<ReportResultModel> GetReportResultByID(int id)
        {
            // If several rows shared this key, only the first would be returned.
            var q = await GetReportResultAsync(filter: t => t.GresK == id);
            // GetReportResultAsync always returns a list, so this gives the first match or null.
            return q != null ? q.FirstOrDefault() : null;
        }

    }
}
