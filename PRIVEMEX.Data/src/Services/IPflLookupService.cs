/*
 * Declares cached PFL reference data (offices, settings, prayers, prayer cycles, official data
 * overrides and how-found entries). It uses the same LoadAll, LoadLookup and ResetAll shape as
 * ILookupService, but its LoadLookup takes the LookupType nested in PflLookupService, not the
 * namespace-level enum.
 */
using PRIVEMEX.Data.Models.PFL;
using PRIVEMEX.Data.Repositories.PFL;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Services
{
    public interface IPflLookupService
    {
        List<HowFoundModel> HowFounds { get; }
        List<OfficialDataOverrideModel> OfficialDataOverrides { get; }
        List<PflOfficeModel> PflOffices { get; }
        PflSettingsModel PflSettings { get; }
        List<PrayerCycleModel> PrayerCycles { get; }
        List<PrayerModel> Prayers { get; }

        void LoadAll();
        void LoadLookup(PflLookupService.LookupType? type);
        void ResetAll();
    }
}
