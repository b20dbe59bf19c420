/*
 * Fetches log display rows for a date range by running the GetLogEntries stored procedure in a
 * fresh context, optionally filtered by a person key.
 */
using AutoMapper;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db._Customization.Contexts;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Models.VgLogs;
using System;
using System.Text.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgLogs
{
    public class LogRepository : ILogRepository
    {
        internal readonly IMapper _mapper;

        /// <summary>
        /// Read each time a context is created, so a change applies to later calls.
        /// </summary>
        public int SqlTimeout { get; set; } = 300; // Seconds
        public LogRepository(IMapper mapper)
        {
            _mapper = mapper;
        }


        public async Task<IEnumerable<LogDisplayModel>> GetLogDisplay(DateTime startDate, DateTime endDate, int? PersK = null)
        {
            // Together with the Date truncation below, this makes the end day count in full: any
            // time on the end day becomes midnight of the following day.
            endDate = endDate.AddDays(1);
            var parameters = new List<object> { startDate.Date, endDate.Date };
            var query = "EXEC GetLogEntries {0}, {1}";
            if (PersK.HasValue)
            {
                // Doubled braces emit a literal {2}, giving "EXEC GetLogEntries {0}, {1}, {2}";
                // FromSqlRaw sends each placeholder as a parameter.
                query = $"{query}, {{2}}";
                parameters.Add(PersK.Value);
            }
            using VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(SqlTimeout);

            // ToListAsync loads every row before the using disposes the context.
            var result = await context.GetLogEntries
                .FromSqlRaw(query, parameters.ToArray())
                .ToListAsync();

            return result;
        }
        
    }
}
