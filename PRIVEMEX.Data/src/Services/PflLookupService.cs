/*
 * Keeps PFL lookup tables in memory and loads each one on first use. Each property getter checks
 * its backing field and, if it is null, calls `LoadLookup` for just that table. `LoadLookup` opens
 * one `PFLContext`, reads the chosen tables without change tracking, and maps the entities into
 * model lists with AutoMapper. `ResetAll` clears every field so the next access reloads from the
 * database, and `LoadAll` fills all tables in one context.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.PFL;
using PRIVEMEX.Data.Models.PFL;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Data.Services
{
    public class PflLookupService : IPflLookupService
    {
        /// <summary>
        /// Injected mapper used for every entity-to-model conversion in `LoadLookup`.
        /// </summary>
        internal readonly IMapper _mapper;

        public PflLookupService(IMapper mapper)
        {
            _mapper = mapper;
        }
        private List<HowFoundModel> _howFounds;
        public List<HowFoundModel> HowFounds
        {
            get
            {
                // Null means not loaded yet. An empty table maps to an empty list, which is not
                // null, so it is not re-queried on every access.
                if (_howFounds == null) { LoadLookup(LookupType.HowFound); }
                return _howFounds;
            }
        }
        private List<OfficialDataOverrideModel> _officialDataOverrides;
        public List<OfficialDataOverrideModel> OfficialDataOverrides
        {
            get
            {
                if (_officialDataOverrides == null) { LoadLookup(LookupType.OfficialDataOverride); }
                return _officialDataOverrides;
            }
        }
        private List<PflOfficeModel> _pflOffices;
        public List<PflOfficeModel> PflOffices
        {
            get
            {
                if (_pflOffices == null) { LoadLookup(LookupType.PflOffice); }
                return _pflOffices;
            }
        }
        private List<PrayerCycleModel> _prayerCycles;
        public List<PrayerCycleModel> PrayerCycles
        {
            get
            {
                if (_prayerCycles == null) { LoadLookup(LookupType.PrayerCycle); }
                return _prayerCycles;
            }
        }
        private List<PrayerModel> _prayers;
        public List<PrayerModel> Prayers
        {
            get
            {
                if (_prayers == null) { LoadLookup(LookupType.Prayer); }
                return _prayers;
            }
        }
        private PflSettingsModel _pflSettings;
        public PflSettingsModel PflSettings
        {
            get
            {
                // Filled from the first settings row only; see the load step below.
                if (_pflSettings == null) { LoadLookup(LookupType.Settings); }
                return _pflSettings;
            }
        }

        public void ResetAll()
        {
            // Only clears the caches and does not reload. Each table is fetched again separately
            // when its getter is next read.
            _howFounds = null; _officialDataOverrides = null; _pflOffices = null;
            _prayerCycles = null; _prayers = null; _pflSettings = null;
        }


        /// <summary>
        /// `All` and a null argument both load every table; any other value loads just its one
        /// table.
        /// </summary>
        public enum LookupType { All,HowFound,OfficialDataOverride,PflOffice,PrayerCycle,Prayer,Settings, }
        public void LoadLookup(LookupType? type)
        {
            // A single context serves every table loaded in this call and is disposed when the
            // `using` block ends, after all lists are materialised.
            using (var context = DbContextFactory.NewContext<PFLContext>(300))
            {
                // ================= HowFound ===============================
                if (type == LookupType.All || type == null || type == LookupType.HowFound)
                {
                    // No tracking is needed because the entities are only mapped and then
                    // discarded.
                    var dbHowFounds = context.HowFoundNs.AsNoTracking().ToList();
                    _howFounds = _mapper.Map<List<HowFoundN>, List<HowFoundModel>>(dbHowFounds);
                }

                // ================= OfficialDataOverride ===============================
                if (type == LookupType.All || type == null || type == LookupType.OfficialDataOverride)
                {
                    var officialDataOverrides = context.OfficialDataOverrides.AsNoTracking().ToList();
                    _officialDataOverrides = _mapper.Map<List<OfficialDataOverride>, List<OfficialDataOverrideModel>>(officialDataOverrides);
                }

                // ================= PflOffice ===============================
                if (type == LookupType.All || type == null || type == LookupType.PflOffice)
                {
                    var pflOfficeTs = context.PFLOfficeTs.AsNoTracking().ToList();
                    _pflOffices = _mapper.Map<List<PFLOfficeT>, List<PflOfficeModel>>(pflOfficeTs);
                }

                // ================= PrayerCycle ===============================
                if (type == LookupType.All || type == null || type == LookupType.PrayerCycle)
                {
                    // `Include` loads each cycle's `PFLOfficeKNavigation` in the same query, so
                    // the mapper can read the related office without the context.
                    var pflPrayerCyclesT = context.PrayerCycleTs.Include(x => x.PFLOfficeKNavigation).AsNoTracking().ToList();
                    _prayerCycles = _mapper.Map<List<PrayerCycleT>, List<PrayerCycleModel>>(pflPrayerCyclesT);
                }

                // ================= Prayer ===============================
                if (type == LookupType.All || type == null || type == LookupType.Prayer)
                {
                    var pflPrayersT = context.PrayerTs.AsNoTracking().ToList();
                    _prayers = _mapper.Map<List<PrayerT>, List<PrayerModel>>(pflPrayersT);
                }

                // ================= Settings ===============================
                if (type == LookupType.All || type == null || type == LookupType.Settings)
                {
                    var dbSettings = context.SettingsTs.AsNoTracking().ToList();
                    // `First()` throws `InvalidOperationException` if `SettingsTs` is empty; any
                    // rows after the first are ignored.
                    _pflSettings = _mapper.Map<SettingsT, PflSettingsModel>(dbSettings.First());
                }

            }
        }
        public void LoadAll()
        {
            // Null is handled like `LookupType.All`, so every cache is refilled at once.
            LoadLookup(null);
        }

    }



}
