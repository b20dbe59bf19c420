/*
 * Resolves which staff member acts as a person's contact, reads and upserts person-questionnaire
 * links, loads donor, administrator and authorization-role data, fills panel memberships, and
 * reads or clears a candidate's score rows. Each method opens its own VGContext from
 * DbContextFactory, queries it, and maps entities to models through the shared _mapper. The Load
 * methods write their results onto the PersonModel passed in instead of returning them. The
 * upserts first look up an existing row by a key pair, then add or update it, and save only when
 * something changed.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PRIVEMEX.Data.Libs;
using System.Security.Cryptography;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class PersRepository : IPersRepository
    {

        /// <summary>
        /// Non-candidates get defaultContact straight away. For a candidate the state's PriveMex
        /// contact is the starting choice. A race on an office of level SchoolBoard or Local
        /// replaces it with that state's matching contact, and a grassroots race then overrides
        /// either one. For example, a grassroots school board race ends with the grassroots
        /// contact.
        /// </summary>
        public async Task<PersonModel> GetStaffContact(PersonModel person, PersonModel defaultContact)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            if (person.IsCandidate)
            {

                // FindAsync looks the state up by its primary key; a state with no row leaves no
                // contact to resolve, so the caller's default is used.
                var stateNT = await vgContext.StateNTs.FindAsync(person.StateK);

                if (stateNT == null)
                {
                    return defaultContact;
                }

                var stateContact = await vgContext.PersTs.FindAsync(stateNT.PriveMexContactK);

                // Kept apart from stateContact so the role branches can replace it while the state
                // contact stays available as the fallback.
                var contactPersT = stateContact;

                //role resolution
                if (person.RaceK.HasValue)
                {
                    var primaryRace = await vgContext.RaceTs.Where(x => x.RaceK == person.RaceK).Include(x => x.OfficeKNavigation).FirstOrDefaultAsync();

                    if (primaryRace != null)
                    {
                        // These are separate ifs rather than else-ifs, so the grassroots check
                        // runs last and wins over the office-level choice.
                        if (primaryRace.OfficeKNavigation.OfficeLevelK == (int)DbEnums.OfficeLevel.SchoolBoard)
                        {
                            contactPersT = await vgContext.PersTs.FindAsync(stateNT.SchoolBoardContactK);
                        }

                        if (primaryRace.OfficeKNavigation.OfficeLevelK == (int)DbEnums.OfficeLevel.Local)
                        {
                            contactPersT = await vgContext.PersTs.FindAsync(stateNT.LocalContactK);
                        }


                        if (primaryRace.IsGrassroots == true)
                        {
                            contactPersT = await vgContext.PersTs.FindAsync(stateNT.GrassrootsContactK);
                        }
                    }

                    // When the role-specific contact row was not found, fall back to the state
                    // contact, which may itself be null.
                    if (contactPersT == null)
                    {
                        contactPersT = stateContact;
                    }
                }

                // Null here means neither the state contact nor a role contact was found, so
                // control drops to the default below.
                if (contactPersT != null)
                {
                    return _mapper.Map<PersT, PersonModel>(contactPersT);
                }
            }

            return defaultContact;
        }

        /// <summary>
        /// Overload keyed only by state; it skips role resolution and uses the state's PriveMex
        /// contact or the default.
        /// </summary>
        public async Task<PersonModel> GetStaffContact(string stateK, PersonModel defaultContact)
        {
            PersT contactPersT = null;
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            var stateNT = await vgContext.StateNTs.FindAsync(stateK);

            if (stateNT != null)
            {
                // Uses the navigation when it is already loaded and otherwise fetches the contact
                // by its key.
                if (stateNT.PriveMexContactKNavigation == null)
                {
                    contactPersT = await vgContext.PersTs.FindAsync(stateNT.PriveMexContactK);
                }
                else
                {
                    contactPersT = stateNT.PriveMexContactKNavigation;
                }

            }

            if (contactPersT == null)
            {
                return defaultContact;
            }
            return _mapper.Map<PersT, PersonModel>(contactPersT);

        }

        #region questionnaire links
        /// <summary>
        /// Returns null when the person has no link for that survey.
        /// </summary>
        public async Task<PersonQuestionnaireLinkModel> GetQuestionnaireLinksByIDs(int persK, int surveyK)
        {

            PersonQuestionnaireLinkModel rtn = null;

            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            var persSurveyT = await context.PersSurveyTs.FirstOrDefaultAsync(x => x.PersK == persK && x.SurveyK == surveyK);

            if (persSurveyT != null)
            {
                rtn = _mapper.Map<PersSurveyT, PersonQuestionnaireLinkModel>(persSurveyT);
            }
            return rtn;
        }

        /// <summary>
        /// The link is identified by the (PersK, SurveyK) pair, not by PersSurveyK, so a caller can
        /// upsert without knowing the row key.
        /// </summary>
        public async Task Upsert(PersonQuestionnaireLinkModel personQuestionnaireLink)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>(300);
            var dbPersQuesLinkT = context.PersSurveyTs.Where(x => x.PersK == personQuestionnaireLink.PersK && x.SurveyK == personQuestionnaireLink.SurveyK).FirstOrDefault();

            if (dbPersQuesLinkT == null)
            {
                dbPersQuesLinkT = _mapper.Map<PersonQuestionnaireLinkModel, PersSurveyT>(personQuestionnaireLink);
                await context.PersSurveyTs.AddAsync(dbPersQuesLinkT);
            }
            else
            {
                // Copies the stored key onto the incoming model so mapping it over the tracked
                // entity keeps the existing key; the caller's model also gains PersSurveyK.
                personQuestionnaireLink.PersSurveyK = dbPersQuesLinkT.PersSurveyK;
                dbPersQuesLinkT = _mapper.Map<PersonQuestionnaireLinkModel, PersSurveyT>(personQuestionnaireLink, dbPersQuesLinkT);
                context.PersSurveyTs.Update(dbPersQuesLinkT);
            }

            // Skips the database round trip when nothing is tracked as added or modified.
            if (context.ChangeTracker.HasChanges())
            {
                await context.SaveChangesAsync();
            }

            return;
        }

        public async Task<IEnumerable<PersonQuestionnaireLinkModel>> GetQuestionnaireLinks(PersonModel person)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            // A person with no links yields an empty list, which maps to an empty sequence.
            var PersSurveyTs = await context.PersSurveyTs.Where(x => x.PersK == person.PersK).ToListAsync();

            return _mapper.Map<List<PersSurveyT>, IEnumerable<PersonQuestionnaireLinkModel>>(PersSurveyTs);
        }
        #endregion

        public async Task<DonorModel> GetDonor(int persK)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);

            // SingleOrDefaultAsync throws if more than one donor row has this PersK.
            var donor = await vgContext.DonTs.Where(d => d.PersK == persK)
                .Include(d => d.DonTypeKNavigation).Include(d => d.DonWeightKNavigation).Include(d => d.StateKNavigation).SingleOrDefaultAsync();

            return this._mapper.Map<DonT, DonorModel>(donor);

        }

        #region Administrators
        /// <summary>
        /// Returns every person holding the PRIVEMEX_Administrator role, each mapped once.
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetAdministrators()
        {
            List<PersAuthorizationRoleR> auths = null;

            VGContext context = DbContextFactory.NewContext<VGContext>();

            auths = await context.PersAuthorizationRoleRs.Include(x => x.AuthorizationRoleKNavigation.AuthorizationTs).ThenInclude(x => x.AccessLevelKNavigation).Include(x => x.AuthorizationRoleKNavigation.AuthorizationTs).ThenInclude(x => x.AuthorizationItemKNavigation.AuthorizationAreaKNavigation).Where(x => x.AuthorizationRoleK == (int)eAuthzRoles.PRIVEMEX_Administrator).ToListAsync();

            // Distinct prevents a person from appearing twice when they have several matching role
            // rows; Contains is translated to an IN list.
            List<int> persKs = auths.Select(x => x.PersK).Distinct().ToList();

            var persons = await context.PersTs.Where(x => persKs.Contains(x.PersK)).ToListAsync();

            return _mapper.Map<List<PersT>, PersonModel[]>(persons);

        }
        #endregion

        /// <summary>
        /// Candidates for state contact are users flagged as hyp user and staff, with a user name
        /// set and a title that is itself marked as staff.
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetPossibleStateContacts()
        {
            VGContext vgContext = DbContextFactory.NewContext<VGContext>();

            var hypStaffUsers = vgContext.PersTs.Where(p => p.IsHypUser && p.IsStaff && p.UserName != null && p.PersTitleKNavigation.IsStaff == true).ToList();

            return _mapper.Map<IEnumerable<PersonModel>>(hypStaffUsers);
        }


        #region AuthorizationRole
        /// <summary>
        /// Replaces entity.AuthorizationRoles with the person's role links from the database.
        /// </summary>
        public async Task LoadAuthorizations(PersonModel entity)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            // Two Include chains are needed because each ThenInclude follows one path: one reaches
            // items and their areas, the other access levels.
            var roleLinks = await context.PersAuthorizationRoleRs
                .Where(x => x.PersK == entity.PersK)
                .Include(x => x.AuthorizationRoleKNavigation)
                .ThenInclude(x => x.AuthorizationTs)
                .ThenInclude(x => x.AuthorizationItemKNavigation)
                .ThenInclude(x => x.AuthorizationAreaKNavigation)
                .Include(x => x.AuthorizationRoleKNavigation)
                .ThenInclude(x => x.AuthorizationTs)
                .ThenInclude(x => x.AccessLevelKNavigation).ToListAsync();

            entity.AuthorizationRoles = _mapper.Map<List<PersAuthorizationRoleLinkModel>>(roleLinks);
        }

        /// <summary>
        /// Only inserts a missing (PersK, AuthorizationRoleK) link; an existing link is left as it
        /// is.
        /// </summary>
        public async Task UpsertAuthorizationRoleLinkAsync(PersAuthorizationRoleLinkModel entityToUpsert)
        {
            PersAuthorizationRoleR objToUpsert;

            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            objToUpsert = await context.PersAuthorizationRoleRs.Where(
                                                x => x.PersK == entityToUpsert.PersK
                                                  && x.AuthorizationRoleK == entityToUpsert.AuthorizationRoleK
                                                  ).FirstOrDefaultAsync();

            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<PRIVEMEX.Data.Models.VG.PersAuthorizationRoleLinkModel, PersAuthorizationRoleR>(entityToUpsert);
                await context.PersAuthorizationRoleRs.AddAsync(objToUpsert);
            }

            // A newly added entity is in the Added state and is saved; an existing tracked row
            // stays Unchanged and causes no write.
            if (context.Entry(objToUpsert).State != Microsoft.EntityFrameworkCore.EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    // Rethrowing with throw keeps the original stack trace after the exception has
                    // been logged.
                    throw;
                }

            }
        }

        /// <summary>
        /// A link that does not exist is ignored, so deleting twice is harmless.
        /// </summary>
        public async Task DeleteAuthorizationRole(PersAuthorizationRoleLinkModel entityToDelete)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            var dbObjToDelete = await context.PersAuthorizationRoleRs.Where(
                                x => x.PersK == entityToDelete.PersK
                                && x.AuthorizationRoleK == entityToDelete.AuthorizationRoleK)
                             .FirstOrDefaultAsync();

            if (dbObjToDelete != null)
            {
                context.PersAuthorizationRoleRs.Remove(dbObjToDelete);
                await context.SaveChangesAsync();
            }
        }
        #endregion

        #region panel memberships
        public async Task LoadPanelMembershipsAsync(PersonModel entity)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>(300);

            // Only rows still marked IsOnPanel count; they are sorted by panel Text and projected
            // to the panels themselves, with no tracking since the context is disposed afterwards.
            entity.PanelMemberships = await context.PanelMemRTs
                .Include(x => x.PanelKNavigation)
                .Where(pm => pm.PersK == entity.PersK && pm.IsOnPanel)
                .OrderBy(pm => pm.PanelKNavigation.Text)
                .Select(pm => pm.PanelKNavigation)
                .AsNoTracking()
                .ToListAsync();
        }
        #endregion

        /// <summary>
        /// Candidate's score-question rows with candidate, panelist, question, category and answer
        /// type loaded for read-only use.
        /// </summary>
        public async Task<List<ScoreQuesT>> GetScoreQuesTsForCandidateAsync(int canK)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
			return await vgContext.ScoreQuesTs.Where(x => x.CanK == canK)
														.Include(x => x.CanKNavigation)
														.Include(x => x.PanelistKNavigation)
														.Include(x => x.QuesKNavigation)
														.ThenInclude(x => x.CategoryKNavigation)
														.Include(x => x.QuesKNavigation)
														.ThenInclude(x => x.AnsTypeKNavigation)
														.AsNoTracking()
														.ToListAsync();
        }
        public async Task LoadScoreQuesTsAsync(PersonModel entity)
        {
			// The person's PersK is used as the candidate key.
			var scoreQuesTs = await GetScoreQuesTsForCandidateAsync(entity.PersK);
			entity.ScoreQuestions = _mapper.Map<List<ScoreQuestionModel>>(scoreQuesTs);
        }
        public async Task ClearScoreQuesTsAsync(PersonModel entity)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
            // ExecuteSqlRawAsync passes the {0} argument as a database parameter, so PersK is not
            // spliced into the SQL text; all rows are deleted in one statement without loading
            // them.
            string sql = "DELETE from ScoreQuesT where CanK = {0}";
            await vgContext.Database.ExecuteSqlRawAsync(sql, entity.PersK);
			// Resets the model to an empty list so it matches the rows just deleted.
			entity.ScoreQuestions = new List<ScoreQuestionModel>();
		}

        /// <summary>
        /// Candidate's overall score rows with candidate, panelist and grade loaded, read without
        /// tracking.
        /// </summary>
        public async Task<List<ScoreCanT>> GetScoreCanTsForCandidateAsync(int canK)
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
			
            return await vgContext.ScoreCanTs.Where(x => x.CanK == canK)
														.Include(x => x.CanKNavigation)
														.Include(x => x.PanelistKNavigation)
														.Include(x => x.GradeKNavigation)
														.AsNoTracking()
														.ToListAsync();
		}
    }
}
