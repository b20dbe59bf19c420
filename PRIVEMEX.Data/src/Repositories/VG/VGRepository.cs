/*
 * Gives callers direct access to the VG database through short-lived contexts: one method reports
 * the database name and the other runs a raw SQL command.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class VGRepository : PRIVEMEXRepository, IContextRepository
    {
        readonly internal IMapper _mapper;
        readonly internal ILookupService _lookupService;

        public VGRepository(IMapper mapper, ILookupService DorviNiaLookupService)
        {
            _mapper = mapper;
            _lookupService = DorviNiaLookupService;
        }

        public string DatabaseName()
        {
            using (VGContext vgContext = DbContextFactory.NewContext<VGContext>(300))
            {
                return vgContext.DatabaseName();
            }
        }

        /// <summary>
        /// The text is sent exactly as given, with no parameters, and the result is the number of
        /// rows the command affected as reported by the provider.
        /// </summary>
        public async Task<int> ExecuteSQLRaw(string sql)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                return await context.Database.ExecuteSqlRawAsync(sql);
            }
        }




    }
}
