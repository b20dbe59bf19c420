/*
 * Keeps the single settings row from SingletonTs as a model in a field of the repository instance
 * and hands it out, reloading it from the database when asked. GetSingleton returns the cached
 * model and loads it on first use, or, when told not to use the cache, reads a fresh copy without
 * storing it. RefreshSingleton always reloads the cache, Update writes a model onto the first row
 * and then replaces the cache with that model, and VolunteerCoordinator looks up a person by the
 * cached coordinator email through IPersRepository. The cache lives only as long as the repository
 * instance.
 */
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;

using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;

namespace PRIVEMEX.Data.Repositories.VG
{
    using Db = PRIVEMEX.Data.Db.VG;

    public interface ISingletonRepository
    {
        Task<SingletonModel> GetSingleton(bool useLoadedSingletonIfAvailable = true);
        Task<SingletonModel> RefreshSingleton();
        Task Update(SingletonModel valueToUpdate);
        Task<PersonModel> VolunteerCoordinator();
    }

    public class SingletonRepository : ISingletonRepository
    {
        internal readonly IMapper _mapper;
        internal readonly IPersRepository _persRepository;
        /// <summary>
        /// Null until the first load; set by LoadSingleton and by Update.
        /// </summary>
        private SingletonModel _singleton { get; set; }
        public SingletonRepository(IMapper mapper,
            IPersRepository persRepository)
        {
            _mapper = mapper;
            _persRepository = persRepository;
        }

        public async Task<SingletonModel> GetSingleton(bool useLoadedSingletonIfAvailable = true)
        {
            if (useLoadedSingletonIfAvailable)
            {
                //only load from DB if not done yet
                if (_singleton == null)
                {
                    await LoadSingleton();
                }
                return _singleton;
            }
            else
            {
                using var context = DbContextFactory.NewContext<VGContext>(300);
                // A fresh read; the cached model is neither used nor replaced on this path.
                var item = await context.SingletonTs.FirstOrDefaultAsync();
                return this._mapper.Map<SingletonModel>(item);
            }
        }

        /// <summary>
        /// Get from db, store the result; return result
        /// </summary>
        /// <returns></returns>
        public async Task<SingletonModel> RefreshSingleton()
        {
            await LoadSingleton();
            return _singleton;
        }

        private async Task LoadSingleton()
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var item = await context.SingletonTs.FirstOrDefaultAsync();
            _singleton = this._mapper.Map<SingletonModel>(item);
        }

        public async Task Update(SingletonModel valueToUpdate)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // The first row is tracked, so mapping the model onto it lets SaveChangesAsync write
            // the changed columns.
            var item = context.SingletonTs.FirstOrDefault();
            this._mapper.Map<SingletonModel, Db.SingletonT>(valueToUpdate, item);
            await context.SaveChangesAsync();
            // The cache now holds the caller's own instance, so later edits the caller makes to
            // that object show up in GetSingleton results without another save.
            _singleton = valueToUpdate;
        }

        public async Task<PersonModel> VolunteerCoordinator()
        {
            if (_singleton == null)
            {
                await LoadSingleton();
            }
            // Uses the cached email even if it is out of date; call RefreshSingleton first to get
            // the current value.
            return await _persRepository.GetByEmail(_singleton.EmailVolunteerCoordinator);
        }
    }
}
