/*
 * Applies edits from a model onto an existing state row or its election data row, both found by
 * StateK. Each method loads the tracked entity in its own VGContext, lets AutoMapper copy the
 * model's values onto it and saves, so change tracking writes only the columns whose values
 * actually differ.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories;
using PRIVEMEX.Data.Repositories.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IUSStateRepository
    {
        Task UpdateUSStateAsync(USStateModel entityToUpdate);
        Task UpdateUSStateElectionDataAsync(USStateElectionDataModel entityToUpdate);
    }

    public class USStateRepository : IUSStateRepository
    {
        readonly internal IMapper _mapper;

        public USStateRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task UpdateUSStateAsync(USStateModel entityToUpdate)
        {
            using (VGContext vgContext = DbContextFactory.NewContext<VGContext>(300))
            {
                var state = vgContext.StateNTs.SingleOrDefault(s => s.StateK == entityToUpdate.StateK);

                // A StateK with no row is ignored: nothing is inserted and no error is raised, so
                // the caller cannot tell an update from a miss.
                if(state != null)
                {
                    _mapper.Map(entityToUpdate, state);

                    await vgContext.SaveChangesAsync();
                }
            }
        }

        public async Task UpdateUSStateElectionDataAsync(USStateElectionDataModel entityToUpdate)
        {
            using (VGContext vgContext = DbContextFactory.NewContext<VGContext>(300))
            {
                // Same flow as UpdateUSStateAsync; SingleOrDefault throws if several election data
                // rows share the StateK.
                var stateElData = vgContext.StateElectionDataTs.SingleOrDefault(s => s.StateK == entityToUpdate.StateK);

                if (stateElData != null)
                {
                    _mapper.Map(entityToUpdate, stateElData);

                    await vgContext.SaveChangesAsync();
                }
            }
        }

    }
}
