/*
 * Declares an export repository that raises an event with status messages and builds an
 * ExportDorviNia result through GetAsync. Both the callback and the query take a caller id.
 */
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Records.Export;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.Export
{
    public delegate Task StatusCallback(Int32 callerId, string message);

    public interface IExportRepository
    {
        public event StatusCallback OnStatusChanged;

        /// <summary>
        /// Filters are a list of ElecF expressions. includeProperties defaults to empty and
        /// quickReturn defaults to false.
        /// </summary>
        public Task<ExportDorviNia> GetAsync(
                                 Int32 callerId,
                                 List<Expression<Func<ElecF, bool>>> filterList = null,
                                 string includeProperties = "",
                                 bool quickReturn = false
                            );
    }
}
