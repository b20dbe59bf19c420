/*
 * Saves person records through a fresh VGContext per call and maps between PersonModel and the
 * PersT entity with AutoMapper. Insert and both update methods first run UpdateLegacyStatus on the
 * incoming model, then map it onto an entity and save. Update loads the row with a wide graph of
 * related entities, adjusts its addresses and blanks null text fields before saving, then returns
 * a model mapped back from that graph. ElectionPublished reads a separate VgFinalContext instead.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class PersRepository : IPersRepository
    {
        #region Methods

        public async Task<PersonModel> Insert(PersonModel entity)
        {
            // Runs before mapping so that whatever it changes on the model is carried into the new
            // entity.
            entity.UpdateLegacyStatus();

            PersT t = _mapper.Map<PersonModel, PersT>(entity);

            using var context = Db._Customization.Contexts.DbContextFactory.NewContext<VGContext>(300);

            context.PersTs.Add(t);

            // EF Core writes store-generated key values back onto t after the save.
            await context.SaveChangesAsync();

            entity.PersK = t.PersK;

            // The returned model is mapped afresh from the saved entity, so it carries the stored
            // key and values rather than the caller's instance.
            entity = _mapper.Map<PersT, PersonModel>(t);

            return entity;
        }
        public async Task<PersonModel> Update(PersonModel entityToUpdate)
        {
            entityToUpdate.UpdateLegacyStatus();

            using var context = Db._Customization.Contexts.DbContextFactory.NewContext<VGContext>(300);

            // The includes load every navigation that the mapping back to PersonModel can read.
            // RaceKNavigation and GradeFinalKNavigation are repeated so that each ThenInclude
            // chain reaches a different branch. FirstOrDefaultAsync yields null when no row has
            // this PersK.
            PersT? persTToUpdate = await context.PersTs
                .Where(p => p.PersK == entityToUpdate.PersK)
                .Include(p => p.PersRecordTypeKNavigation)
                .Include(p => p.PersActiveTypeKNavigation)
                .Include(p => p.StaffPositionKNavigation)
                .Include(p => p.StaffOnboardingStatusKNavigation)
                .Include(p => p.CandidateTypeKNavigation)
                .Include(p => p.RaceKNavigation)
                .ThenInclude(x => x.OfficeKNavigation)
                .ThenInclude(x => x.ElecKNavigation)
                .Include(p => p.RaceKNavigation)
                .ThenInclude(x => x.OfficeKNavigation)
                .ThenInclude(x => x.SurveyKNavigation)
                .Include(p => p.RaceKNavigation)
                .ThenInclude(x => x.OfficeKNavigation)
                .ThenInclude(x => x.OfficeLevelKNavigation)
                .Include(p => p.RaceKNavigation)
                .ThenInclude(x => x.OfficeKNavigation)
                .ThenInclude(x => x.OfficeTypeKNavigation)
                .Include(p => p.RaceSecKNavigation)
                .Include(p => p.RaceWonKNavigation)
                .Include(p => p.PartyKNavigation)
                .Include(p => p.StateKNavigation)
                .Include(p => p.PartnerKNavigation)
                .Include(p => p.TrainingKNavigation)
                .Include(p => p.EmailPermanentTypeKNavigation)
                .Include(p => p.EmailToUseTypeKNavigation)
                .Include(p => p.GradeFinalKNavigation)
                .ThenInclude(x => x.GradeCanLs)
                .ThenInclude(x => x.TranslationDataT)
                .Include(p => p.GradeFinalKNavigation)
                .ThenInclude(x => x.GradeCanLs)
                .ThenInclude(x => x.TranslationDataT1)
                .Include(p => p.GradeFinalKNavigation)
                .ThenInclude(x => x.GradeCanLs)
                .ThenInclude(x => x.TranslationDataT2)
                .Include(p => p.GradeFinalKNavigation)
                .ThenInclude(x => x.GradeCanLs)
                .ThenInclude(x => x.TranslationDataTNavigation)
                .Include(p => p.PhoneToUseTypeKNavigation)
                .Include(p => p.PhonePermanentTypeKNavigation)
                .Include(p => p.AddrTs)
                .Include(p => p.AnsTs)
                .ThenInclude(q => q.QuesKNavigation)
                .ThenInclude(c => c.CategoryKNavigation)
                .ThenInclude(x => x.CategoryLs)
                .ThenInclude(x => x.TranslationDataT) // Category
                .Include(p => p.PersSurveyTs)
                .FirstOrDefaultAsync();

            if (persTToUpdate != null)
            {
                // Overlays the model's values onto the tracked entity that was just loaded,
                // instead of creating a new one.
                _mapper.Map(entityToUpdate, persTToUpdate);

                // Addresses whose AddrTypeK is "--" are dropped from the graph. ToList copies the
                // matches first, because removing from AddrTs while enumerating it would throw.
                persTToUpdate.AddrTs
                    .Where(x => x.AddrTypeK == "--")
                    .ToList()
                    .ForEach(x => persTToUpdate.AddrTs.Remove(x));

                // Negative IdentityK values become 0. This is the CLR default, which EF Core's
                // Update treats as an unset key when the key is store-generated.
                persTToUpdate.AddrTs
                    .Where(x => x.IdentityK < 0)
                    .ToList()
                    .ForEach(x => x.IdentityK = 0);

                // Each listed text field that is null is saved as an empty string. For example, a
                // model with a null Suffix stores "".
                persTToUpdate.Title ??= "";
                persTToUpdate.First ??= "";
                persTToUpdate.Last ??= "";
                persTToUpdate.Suffix ??= "";
                persTToUpdate.OtherNames ??= "";
                persTToUpdate.ContactNameTitle ??= "";
                persTToUpdate.PhoneToUse ??= "";
                persTToUpdate.PhonePermanent ??= "";
                persTToUpdate.Email ??= "";
                persTToUpdate.EmailDupNotices ??= "";
                persTToUpdate.EmailPermanent ??= "";
                persTToUpdate.Address ??= "";
                persTToUpdate.City ??= "";
                persTToUpdate.Zip ??= "";
                persTToUpdate.OfficeHeldNow ??= "";

                try
                {
                    // Clearing this collection keeps context.Update from walking it, so the
                    // returned model has no URL types either.
                    persTToUpdate.PersUrlTypeRs = null;

                    // Update marks the entity and every entity reachable from it, including the
                    // included navigations, for saving.
                    context.Update(persTToUpdate);

                    await context.SaveChangesAsync();

                    PersonModel oModel = _mapper.Map<PersT, PersonModel>(persTToUpdate);

                    return oModel;
                }
                catch (Exception oExcp)
                {
                    // The error is logged and swallowed, so control falls through to the throw
                    // below.
                    await StaticLog.LogException(oExcp);
                }
            }

            // Reached when no row matches PersK or when the save failed; the caller gets a plain
            // Exception with no message.
            throw new Exception();
        }
        public async Task UpdateSimple(PersonModel entityToUpdate)
        {
            entityToUpdate.UpdateLegacyStatus();

            using var context = Db._Customization.Contexts.DbContextFactory.NewContext<VGContext>(300);

            // Only the person row is loaded, with no navigations.
            PersT? persTToUpdate = await context.PersTs.Where(p => p.PersK == entityToUpdate.PersK).FirstOrDefaultAsync();

            // A missing row is a silent no-op; save failures are logged and then rethrown to the
            // caller.
            try
            {
                if (persTToUpdate != null)
                {
                    // Map writes into the tracked entity and returns that same instance.
                    persTToUpdate = _mapper.Map(entityToUpdate, persTToUpdate);

                    var m = persTToUpdate.PersUrlTypeRs;

                    var e = persTToUpdate.RunningMateCanKNavigation;

                    // Both navigations are nulled so that Update covers the person row without
                    // walking these related entities.
                    persTToUpdate.PersUrlTypeRs = null;

                    persTToUpdate.RunningMateCanKNavigation = null;

                    context.PersTs.Update(persTToUpdate);

                    await context.SaveChangesAsync();
                }
            }
            catch (Exception oExcp)
            {
                await StaticLog.LogException(oExcp);
                // Rethrowing with throw keeps the original stack trace.
                throw;
            }

        }

        /// <summary>
        /// True when the election of the person's primary race is published: it stands in VgFinal
        /// under its own key, below the preview keys that start at 10000.
        /// </summary>
        public bool ElectionPublished(PersonModel workingOn)
        {
            // Becomes null if any link in the chain is missing.
            var elecK = workingOn?.PrimaryRace?.Office?.ElecK;
            // For example, an ElecK of 10003 returns false without a query, while 42 goes on to
            // the lookup.
            if (elecK is null or >= 10000) return false;

            using var context = Db._Customization.Contexts.DbContextFactory.NewContext<VgFinalContext>(300);
            // Any runs as an existence query, so no election rows are loaded.
            return context.ElecFs.Any(e => e.ElecK == elecK);
        }

        #endregion Methods
    }
}
