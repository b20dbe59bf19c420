/*
 * Builds and runs the Entity Framework Core queries that fill a PersT's related data.
 * AddStandardPersTIncludes adds eager loads to a caller's query without running it, while
 * LoadPersT fills more navigations on an already loaded entity. Each loader shown opens and
 * disposes its own VGContext, so the rows it attaches are not tracked by any live context
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;

using TimeZoneConverter;

namespace PRIVEMEX.Data.Repositories.VG
{
	public partial class PersRepository : IPersRepository
	{
		/// <summary>
		/// Appends Include paths so these lookup rows, the URL types reached through PersUrlTypeRs,
		/// and the survey rows come back with each PersT; nothing reaches the database until the
		/// caller enumerates the query.
		/// </summary>
		private static IQueryable<PersT> AddStandardPersTIncludes(IQueryable<PersT> query)
		{
            return query
				.Include(p => p.StateKNavigation)
				.Include(p => p.GradeFinalKNavigation)
				.Include(p => p.PartyKNavigation)
				.Include(p => p.PartnerKNavigation)
				.Include(p => p.CandidateTypeKNavigation)
				.Include(p => p.PhoneToUseTypeKNavigation)
				.Include(p=>p.PhonePermanentTypeKNavigation)
				.Include(p => p.EmailToUseTypeKNavigation)
				.Include(p=>p.EmailPermanentTypeKNavigation)
				.Include(p => p.TrainingKNavigation)
				.Include(p => p.PersActiveTypeKNavigation)
				.Include(p => p.PersRecordTypeKNavigation)
				.Include(p => p.PersUrlTypeRs).ThenInclude(u=>u.UrlTypeKNavigation)
				.Include(f => f.PersSurveyTs)
				.Include(a => a.StaffPositionKNavigation)
				.Include(a => a.StaffOnboardingStatusKNavigation)
                ;
		}

        private static async Task LoadPersT(PersT persT)
		{
			// Each await finishes before the next loader starts, so these queries never run at the
			// same time.
			await LoadAddresses(persT);
			await LoadPrimaryRace(persT);
			await LoadSecondaryRace(persT);
			await LoadRaceWon(persT);
			await LoadQuestionnaireAnswers(persT);
		}
		private static async Task LoadQuestionnaireAnswers(PersT persT)
		{
			using (var context = DbContextFactory.NewContext<VGContext>(300))
			{
				// Answers are matched by CanK against the person's PersK. Include restarts at
				// QuesKNavigation a second time because ThenInclude can only extend the current
				// path, and the second path is needed to reach QuesLs.
				var qry = context.AnsTs
							.Where(x=>x.CanK==persT.PersK)
							.Include(a => a.AnsLs)
							.ThenInclude(l=>l.TranslationDataT)
							.Include(q => q.QuesKNavigation)
							.ThenInclude(c => c.CategoryKNavigation)
							.ThenInclude(x => x.CategoryLs)
							.ThenInclude(x => x.TranslationDataT)
							.Include(q => q.QuesKNavigation)
							.ThenInclude(x => x.QuesLs)
							.ThenInclude(x => x.TranslationDataTNavigation);

				// Replaces whatever AnsTs held before; with no matching answers this is an empty
				// list.
				persT.AnsTs = await qry.ToListAsync();
			}
		}
		private static async Task LoadPrimaryRace(PersT persT)
		{
			// GetValueOrDefault(0) turns a null key into 0, so a null, zero or negative RaceK
			// skips the query and leaves RaceKNavigation unchanged.
			if (persT.RaceK.GetValueOrDefault(0) > 0)
			{
				using (var context = DbContextFactory.NewContext<VGContext>(300))
				{
					var qry = context.RaceTs.Where(x => x.RaceK == persT.RaceK)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.ElecKNavigation)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.SurveyKNavigation)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLs).ThenInclude(x => x.TranslationDataT)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLevelKNavigation).ThenInclude(x => x.OfficeLevelLs).ThenInclude(x => x.TranslationDataT)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeTypeKNavigation);

					// SingleOrDefault gives null when no race matches and throws if more than one
					// row has the key.
					persT.RaceKNavigation = (await qry.ToListAsync()).SingleOrDefault();
				}
			}
		}
		private static async Task LoadSecondaryRace(PersT persT)
		{
			// Same guard and query as the primary race, keyed on RaceSecK and filling
			// RaceSecKNavigation.
			if (persT.RaceSecK.GetValueOrDefault(0) > 0)
			{
				using (var context = DbContextFactory.NewContext<VGContext>(300))
				{
					var qry = context.RaceTs.Where(x => x.RaceK == persT.RaceSecK)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.ElecKNavigation)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.SurveyKNavigation)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLs).ThenInclude(x => x.TranslationDataT)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeLevelKNavigation).ThenInclude(x => x.OfficeLevelLs).ThenInclude(x => x.TranslationDataT)
						.Include(x => x.OfficeKNavigation).ThenInclude(x => x.OfficeTypeKNavigation);

					persT.RaceSecKNavigation = (await qry.ToListAsync()).SingleOrDefault();

				}
			}

		}
    }
}
