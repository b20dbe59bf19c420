/*
 * Reads QuesT rows whose QuesK lies above 1 and below DbEnums.QuesT.MinRealQuesK and returns them
 * as SectionWeightModel objects through AutoMapper. It writes edited models back onto the matching
 * QuesT row. Each call uses its own short-lived VGContext.
 */
using AutoMapper;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using System.Threading.Tasks;
using System.Data;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface ISectionWeightRepository
    {
        Task<IEnumerable<SectionWeightModel>> GetAsync();
        Task Update(SectionWeightModel entityToUpdate);
    }

    public partial class SectionWeightRepository : ISectionWeightRepository
    {
        public const int FIXED_WEIGHT_FOR_SURVEY = 10;
        internal readonly IMapper _mapper;
        public SectionWeightRepository(IMapper mapper)
        {
            _mapper = mapper;
        }
        public async Task<IEnumerable<SectionWeightModel>> GetAsync()
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Both bounds are exclusive, so QuesK 1 and MinRealQuesK itself are left out;
                // ThenInclude loads the translation data of each QuesL so the mapping can read it.
                var list = await context.QuesTs.Where(x => x.QuesK > 1 && x.QuesK < (int)DbEnums.QuesT.MinRealQuesK)
                    .Include(x => x.QuesLs)
                    .ThenInclude(x => x.TranslationDataTNavigation)
                    .AsNoTracking()
                    .ToListAsync();
                var model = _mapper.Map<List<QuesT>, IEnumerable<SectionWeightModel>>(list);
                return model;
            }
        }

        /// <summary>
        /// Update SectionWeight
        /// </summary>
        public async Task Update(SectionWeightModel entityToUpdate)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Lookup is by QuesK only. An unknown key leaves the table unchanged, and a match
                // has the mapped model fields copied onto the tracked row before saving.
                var entityUpdate = await context.QuesTs.SingleOrDefaultAsync(x => x.QuesK == entityToUpdate.QuesK);

                if (entityUpdate != null)
                {
                    _mapper.Map(entityToUpdate, entityUpdate);
                    await context.SaveChangesAsync();
                }
            }
        }
    }
}
