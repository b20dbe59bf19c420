/*
 * Reads and writes candidate rows in the VgFinal database with Entity Framework Core, converting
 * between entities and models through AutoMapper. Queries and saves run in contexts opened from
 * DbContextFactory inside the method that needs them and disposed when it returns, so no tracked
 * state carries across calls. The questionnaire and notes readers fall back to legacy
 * carriage-return-delimited text in CanDataF when no newer rows exist. They build models from it,
 * translate them through an optional callback and save them with the upsert methods, so those
 * reads can insert rows. InsertQuestionnaireTranslate runs the same questionnaire conversion in
 * bulk, page by page.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgFinal {
    public class CandidateRepository : ICandidateRepository {
        /// <summary>
        /// Used for every entity-to-model conversion, both Map on loaded lists and ProjectTo, which
        /// turns a query into a SQL select of only the columns the target model's mapping needs.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly ILookupService _lookupService;

        /// <summary>
        /// Both dependencies arrive by constructor injection and are kept for the life of the
        /// repository; no database context is held here, since each method opens its own.
        /// </summary>
        public CandidateRepository(IMapper mapper, ILookupService lookupService) {
            _mapper = mapper;
            _lookupService = lookupService;
        }

        /// <summary>
        /// Each filter in the list is chained with Where, so all of them must hold (logical AND); a
        /// null or empty list reads every CanF row. Any exception, including a bad include name, is
        /// logged and turned into an empty result, so callers cannot tell a failure from a query
        /// with no matches.
        /// </summary>
        public async Task<IEnumerable<CandidateModel>> GetAsync(List<Expression<Func<CanF, bool>>> filterList = null, string includeProperties = "") {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanF> query = context.CanFs;
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }
                
                if (!string.IsNullOrEmpty(includeProperties)) {
                    // Include names are comma-separated and trimmed. Empty pieces are dropped, so
                    // "RaceF,,CanDataF" gives two includes.
                    foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                        // The match ignores case and surrounding spaces, so " RaceF" and "racef"
                        // both take this branch and load the race together with its election. A
                        // dotted path such as "RaceF.ElecKNavigation" does not match and goes
                        // through the string Include below.
                        if (includeProperty.Trim().ToLower().Equals("racef")) {
                            query = query.Include(c => c.RaceF).ThenInclude(r => r.ElecKNavigation);
                        }
                        else {
                            query = query.Include(includeProperty.Trim());
                        }
                    }
                }

                List<CanF>? response = [];
                response = await query.ToListAsync();

                // Mapping happens on the fully loaded list, so every navigation the CandidateModel
                // mapping reads must have been named in includeProperties or it will be empty.
                return _mapper.Map<IEnumerable<CandidateModel>>(response);
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }

        /// <summary>
        /// Wraps each CandidateModel from the list-filter GetAsync in a PublishedCandidateModel
        /// with only Candidate set, keeping the order GetAsync returned. Because GetAsync logs
        /// failures and returns an empty list, a failed read here also yields an empty result, not
        /// an exception.
        /// </summary>
        public async Task<IEnumerable<PublishedCandidateModel>> GetPublishedCandidatesAsync(List<Expression<Func<CanF, bool>>> filterList = null, string includeProperties = "") {
            List<CandidateModel> candidates = (await GetAsync(filterList, includeProperties)).ToList();

            List<PublishedCandidateModel> publishedCandidates = new List<PublishedCandidateModel>();
            
            foreach (CandidateModel candidateModel in candidates) {
                PublishedCandidateModel publishedCandidate = new PublishedCandidateModel();
                publishedCandidate.Candidate = candidateModel;
                publishedCandidates.Add(publishedCandidate);
            }

            return publishedCandidates;
        }
        
        /// <summary>
        /// Single-filter overload with the same include handling as the list version; a null filter
        /// reads all rows, and errors are logged and give an empty result.
        /// </summary>
        public async Task<IEnumerable<CandidateModel>> GetAsync(Expression<Func<CanF, bool>> filter = null, string includeProperties = "") {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanF> query = context.CanFs;
                if (filter != null) {
                    query = query.Where(filter);
                }
                
                if (!string.IsNullOrEmpty(includeProperties)) {
                    foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                        if (includeProperty.Trim().ToLower().Equals("racef")) {
                            query = query.Include(c => c.RaceF).ThenInclude(r => r.ElecKNavigation);
                        }
                        else {
                            query = query.Include(includeProperty.Trim());
                        }
                    }
                }

                List<CanF>? response = await query.ToListAsync();
                return _mapper.Map<IEnumerable<CandidateModel>>(response);
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }

            return [];
        }

        /// <summary>
        /// Unlike the plain readers this method has no try/catch, so query errors reach the caller.
        /// Include names are split on commas but not trimmed, so they must be listed without spaces
        /// around the commas.
        /// </summary>
        public async Task<PagedResults<CandidateModel>> GetAsyncPaged<TKey>(List<Expression<Func<CanF, bool>>> filterList = null, Expression<Func<CanF, TKey>> orderBy = null,  string includeProperties = "", int page = 1, int pageSize = 6) {
            await using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<CanF> query = context.CanFs;
            if (filterList != null && filterList.Count > 0) {
                // Aggregate threads the query through each filter in turn, the same AND-chaining
                // as the foreach in GetAsync.
                query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
            }

            if (!string.IsNullOrEmpty(includeProperties)) {
                query = includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries).Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
            }

            // With no orderBy the newest election day comes first. With an orderBy its key sorts
            // ascending and the election day, newest first, breaks ties. The navigation path is
            // translated into a join in SQL, so RaceF does not have to be included for the sort.
            if (orderBy == null) {
                query = query.OrderByDescending(can => can.RaceF.ElecKNavigation.ElecDay);
            }
            else {
                query = query.OrderBy(orderBy).ThenByDescending(can => can.RaceF.ElecKNavigation.ElecDay);
            }

            // Pages are 1-based: page 1 with pageSize 6 skips 0 rows and takes 6; page 3 skips (3
            // - 1) * 6 = 12 and takes rows 13 to 18.
            var results = await query.Skip((page - 1) * pageSize).Take(pageSize).ToListAsync();

            return new PagedResults<CandidateModel> {
                PageSize = pageSize,
                Results = _mapper.Map<IEnumerable<CandidateModel>>(results),
                Page = page,
                TotalCount = query.Count()
            };
        }
        
        /// <summary>
        /// Inserts when no CanF row has the model's four-part key, otherwise copies the model onto
        /// the loaded row. Save errors are logged and rethrown, unlike the readers, so callers see
        /// a failed write.
        /// </summary>
        public async Task UpsertAsync(CandidateModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            // FindAsync takes key values in the entity's key order, here ElecK, RaceK,
            // PrimaryPartyK, CanK; passing them in a different order looks up a different row or
            // none.
            CanF objToUpsert = await context.CanFs.FindAsync(entityToUpsert.ElecK, entityToUpsert.RaceK, entityToUpsert.PrimaryPartyK, entityToUpsert.CanK);
            if (objToUpsert == null) {
                objToUpsert = _mapper.Map<CandidateModel, CanF>(entityToUpsert);
                // The map leaves Grade for updates; a new row stores its GradeK as text, empty for none.
                objToUpsert.Grade = entityToUpsert.GradeK?.ToString() ?? string.Empty;
                context.CanFs.Add(objToUpsert);
            }
            else {
                // Mapping into the tracked instance keeps its identity in the context; Update then
                // marks the row Modified, so every mapped column is written, not only the ones
                // that changed.
                _mapper.Map(entityToUpsert, objToUpsert);
                context.CanFs.Update(objToUpsert);
            }

            // Add leaves the entry Added and Update leaves it Modified, so in both branches the
            // state differs from Unchanged and the save runs.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged) { 
                try {
                    await context.SaveChangesAsync();
                }
                catch (Exception e) {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Looks the row up by the same four-part key as UpsertAsync. A missing row is a silent
        /// no-op, and the removal is saved with the synchronous SaveChanges before the context is
        /// disposed.
        /// </summary>
        public async Task Delete(CandidateModel entityToDelete) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanF? objToDelete = await context.CanFs.FindAsync(entityToDelete.ElecK, entityToDelete.RaceK, entityToDelete.PrimaryPartyK, entityToDelete.CanK);
            if (objToDelete != null) {
                context.CanFs.Remove(objToDelete);
                context.SaveChanges();
            }
        }
        
        /// <summary>
        /// Returns PriorRaceModel projections of the filtered CanF rows; errors are logged and give
        /// an empty list.
        /// </summary>
        public async Task<IEnumerable<PriorRaceModel>> GetPriorRacesAsync(List<Expression<Func<CanF, bool>>> filterList = null) {
            try {
                await using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

                IQueryable<CanF> query = context.CanFs;

                if (filterList != null && filterList.Count > 0) {
                    query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
                }

                // The include path is a fixed string, so this check always passes and the query
                // always gets the single include RaceF.ElecKNavigation.
                if (!string.IsNullOrEmpty("RaceF.ElecKNavigation")) {
                    query = "RaceF.ElecKNavigation".Split(',', StringSplitOptions.RemoveEmptyEntries).Aggregate(query, (current, includeProperty) => current.Include(includeProperty.Trim()));
                }

                // ProjectTo builds the select from the AutoMapper configuration, so only the
                // columns the PriorRaceModel mapping reads are fetched.
                return await query.ProjectTo<PriorRaceModel>(_mapper.ConfigurationProvider).ToListAsync();
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }

            return [];
        }

        /// <summary>
        /// Reader for CanDataF rows. AsNoTracking is used because the entities are only mapped and
        /// never saved. There is no try/catch, so errors reach the caller, and include names are
        /// not trimmed.
        /// </summary>
        public async Task<IEnumerable<CandidateDataModel>> GetAsync(Expression<Func<CanDataF, bool>> filter = null, string includeProperties = "") {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<CanDataF> query = context.CanDataFs;
            if (filter != null) {
                query = query.Where(filter);
            }
            
            if (!string.IsNullOrEmpty(includeProperties)) {
                foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    query = query.Include(includeProperty);
                }
            }

            List<CanDataF>? response = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<CanDataF>, IEnumerable<CandidateDataModel>>(response);
        }

        /// <summary>
        /// Matches the existing row on CanK, RaceK, ElecK and PrimaryPartyK. SingleOrDefaultAsync
        /// throws if two rows share that key, and a save error is not caught here.
        /// </summary>
        public async Task UpsertAsync(CandidateDataModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanDataF objToUpsert = await context.CanDataFs
                .Where(x => x.CanK == entityToUpsert.CanK && x.RaceK == entityToUpsert.RaceK && x.ElecK == entityToUpsert.ElecK && x.PrimaryPartyK == entityToUpsert.PrimaryPartyK)
                .SingleOrDefaultAsync();

            if (objToUpsert == null) {
                objToUpsert = _mapper.Map<CandidateDataModel, CanDataF>(entityToUpsert);
                context.CanDataFs.Add(objToUpsert);
            }
            else {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.CanDataFs.Update(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) {
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Deletes the CanDataF row with the model's four key values; no match means nothing
        /// happens.
        /// </summary>
        public async Task Delete(CandidateDataModel entityToDelete) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanDataF? objToDelete = await context.CanDataFs
                .Where(x => x.CanK == entityToDelete.CanK && x.RaceK == entityToDelete.RaceK && x.ElecK == entityToDelete.ElecK && x.PrimaryPartyK == entityToDelete.PrimaryPartyK)
                .SingleOrDefaultAsync();

            if (objToDelete != null) {
                context.CanDataFs.Remove(objToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Projects the filtered CanDataF rows straight to background models with no includes,
        /// since ProjectTo selects the needed columns itself. Errors give an empty list after
        /// logging.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateDataBackgroundAsync(List<Expression<Func<CanDataF, bool>>> filterList = null) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs;
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }

                return await query.ProjectTo<CandidateProfileBackgroundModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }
        
        /// <summary>
        /// Projects the filtered CanDataF rows to scorecard models, then fills each row's
        /// ScorecardGroups from its two rating text fields. Any exception, including one from the
        /// parsing, is logged and the whole call returns an empty list.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateDataScorecardAsync(List<Expression<Func<CanDataF, bool>>> filterList = null) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs;
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }
                
                var response = await query.ProjectTo<CandidateProfileScorecardModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
                
                foreach (var candidateData in response) {
                    // Parsing runs one candidate at a time, and each parse queries a second
                    // database for organization details.
                    candidateData.ScorecardGroups = await ParseScorecards(candidateData);
                }

                return response;
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }

            return [];
        }

        /// <summary>
        /// Always returns exactly two groups, conservative first and liberal second, even when a
        /// group's list is empty.
        /// </summary>
        private async Task<List<PublishedScorecardGroup>> ParseScorecards(CandidateProfileScorecardModel candidateData) {
            var conservative = await GetScorecards(candidateData.VoteRatConsDet);
            var liberal = await GetScorecards(candidateData.VoteRatLibDet);

            return [
                new PublishedScorecardGroup() {
                    GroupType = PublishedScorecardGroup.ScorecardGroupType.Conservative,
                    Scorecards = conservative
                },
                new PublishedScorecardGroup() {
                    GroupType = PublishedScorecardGroup.ScorecardGroupType.Liberal,
                    Scorecards = liberal
                }
            ];
        }

        /// <summary>
        /// Rating text holds one record per '\r' and, inside a record, the organization key, the
        /// year and the score separated by '\n'. For example "12\n2020\n85\r7\n2019\n101*\r" gives
        /// two scorecards. A null ratingString throws before the loop, and that surfaces in
        /// GetCandidateDataScorecardAsync's catch.
        /// </summary>
        private async Task<List<PublishedScorecard>> GetScorecards(string ratingString) {
            // The trailing '\r' is trimmed first so the split does not end with an empty record.
            var ratings = ratingString.TrimEnd('\r').Split('\r');
            var scorecards = new List<PublishedScorecard>();

            using VGContext vgContext = DbContextFactory.NewContext<VGContext>();

            foreach (var t in ratings) {
                try {
                    // A record with fewer than three fields throws on rating[1] or rating[2]; the
                    // catch below logs it and moves on to the next record.
                    var rating = t.Split('\n');

                    // An empty first field ends the loop, so every record after it is dropped, not
                    // only the empty one.
                    if (rating[0] == "") {
                        break;
                    }

                    // FindAsync looks the organization up by primary key; an unknown key gives
                    // null and the record is skipped without logging.
                    var org = await vgContext.VRatingOrgTs.FindAsync(rating[0].SafeToInt());

                    if (org == null) {
                        continue;
                    }

                    var scorecard = new PublishedScorecard() {
                        Organization = org.Text,
                        Description = org.Description.Trim(),
                        OrganizationUrl = org.VotingRecUrl.Trim(),
                        Year = rating[1],
                        Score = rating[2],
                    };

                    // Both callouts are checked independently, so a score such as "90*†" gets both
                    // footnotes, in this order.
                    AddFootnote(scorecard, '†', "† Cumulative multi-year rating");
                    AddFootnote(scorecard, '*', "* Some orgs give scores over 100%");

                    org.Abbrev = org.Abbrev.Trim();

                    // After the trim, a blank abbreviation adds nothing; otherwise it follows the
                    // name in parentheses, as in "Some Org (SO)".
                    if (org.Abbrev != "") {
                        scorecard.Organization += " (" + org.Abbrev + ")";
                    }
                    
                    scorecards.Add(scorecard);
                }
                catch (Exception e) {
                    await StaticLog.LogException(e);
                }
            }

            return scorecards;
        }

        /// <summary>
        /// Appends the footnote after two HTML line breaks when the callout character appears
        /// anywhere in the score text; the description is therefore HTML, not plain text.
        /// </summary>
        private static void AddFootnote(PublishedScorecard scorecard, char callout, string footnote) {
            if (scorecard.Score.IndexOf(callout) >= 0) {
                scorecard.Description += "<br/><br/>" + footnote;
            }
        }

        /// <summary>
        /// Projects filtered CanDataF rows to contribution models; errors are logged and give an
        /// empty list.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateDataContributionAsync(List<Expression<Func<CanDataF, bool>>> filterList = null) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs;
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }

                return await query.ProjectTo<CandidateProfileContributionModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }

        /// <summary>
        /// Projects filtered CanDataF rows to endorsement models; errors are logged and give an
        /// empty list.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateDataEndorsementAsync(List<Expression<Func<CanDataF, bool>>> filterList = null) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs;
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }

                return await query.ProjectTo<CandidateProfileEndorsementModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
            } catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }

        /// <summary>
        /// Reader for candidate URL-type link rows, untracked and mapped after loading; errors are
        /// not caught here.
        /// </summary>
        public async Task<IEnumerable<CandidateUrlTypeLinkModel>> GetAsync(Expression<Func<CanUrlTypeFR, bool>> filter = null, string includeProperties = "") {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<CanUrlTypeFR> query = context.CanUrlTypeFRs;
            if (filter != null) {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties)) {
                foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    query = query.Include(includeProperty);
                }
            }

            List<CanUrlTypeFR>? response = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<CanUrlTypeFR>, IEnumerable<CandidateUrlTypeLinkModel>>(response);
        }

        /// <summary>
        /// Inserts only when no row has the model's CanUrlTypeK and that key is 0. Every other case
        /// takes the update branch, so a nonzero CanUrlTypeK must name an existing row. There, only
        /// the four candidate keys and Text are copied onto the row; other stored columns keep
        /// their values.
        /// </summary>
        public async Task UpsertCandidateUrlTypeAsync(CandidateUrlTypeLinkModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanUrlTypeFR objToUpsert = await context.CanUrlTypeFRs.Where(x => x.CanUrlTypeK == entityToUpsert.CanUrlTypeK).FirstOrDefaultAsync();
            if (objToUpsert == null && entityToUpsert.CanUrlTypeK == 0) {
                objToUpsert = _mapper.Map<CandidateUrlTypeLinkModel, CanUrlTypeFR>(entityToUpsert);
                context.CanUrlTypeFRs.Add(objToUpsert);
            }
            else {
                objToUpsert.ElecK = entityToUpsert.ElecK;
                objToUpsert.RaceK = entityToUpsert.RaceK;
                objToUpsert.PrimaryPartyK = entityToUpsert.PrimaryPartyK;
                objToUpsert.CanK = entityToUpsert.CanK;
                objToUpsert.Text = entityToUpsert.Text;
                context.CanUrlTypeFRs.Update(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) { 
                await context.SaveChangesAsync();
            }
        }
        
        /// <summary>
        /// Reader for candidate note rows; callers such as GetCandidateNotesAsync pass "CanNoteLs"
        /// so the language rows are loaded before mapping.
        /// </summary>
        public async Task<IEnumerable<CandidateNoteModel>> GetAsync(Expression<Func<CanNoteF, bool>> filter = null, string includeProperties = "") {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<CanNoteF> query = context.CanNoteFs;
            if (filter != null) {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties)) {
                foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    query = query.Include(includeProperty);
                }
            }

            List<CanNoteF>? response = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<CanNoteF>, IEnumerable<CandidateNoteModel>>(response);
        }

        /// <summary>
        /// Updates the note whose CanNoteK matches, or inserts one when none does. New models carry
        /// key 0, which finds no row, so they are inserted.
        /// </summary>
        public async Task UpsertAsync(CandidateNoteModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanNoteF objToUpsert = await context.CanNoteFs.Where(x => x.CanNoteK == entityToUpsert.CanNoteK).SingleOrDefaultAsync();

            if (objToUpsert != null) {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.CanNoteFs.Update(objToUpsert);
            }
            else {
                objToUpsert = _mapper.Map<CandidateNoteModel, CanNoteF>(entityToUpsert);
                context.CanNoteFs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) {
                try {
                    await context.SaveChangesAsync();
                    // After the save the database-generated keys are copied back into the caller's
                    // model. Callers that go on to use the model, such as GetCandidateNotesAsync
                    // returning it, then hold real keys.
                    entityToUpsert.CanNoteK = objToUpsert.CanNoteK;
                    foreach (CandidateNoteLanguageModel? language in entityToUpsert.Languages) {
                        // Each language model must match exactly one saved language row by culture
                        // name, compared without case. Single throws on zero or several matches,
                        // and that is logged and rethrown even though the note row is already
                        // saved.
                        CanNoteL? languageDb  = objToUpsert.CanNoteLs.Single(x => x.CultureInfoK.ToLower() == language.CultureInfoK.ToLower());
                        language.CanNoteLanguageK = languageDb.CanNoteLanguageK;
                        language.CanNoteK = languageDb.CanNoteK;
                    }
                }
                catch (Exception e) {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the note with the model's CanNoteK; a missing note is ignored.
        /// </summary>
        public async Task Delete(CandidateNoteModel entityToDelete) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanNoteF? objToDelete = await context.CanNoteFs.Where(x => x.CanNoteK == entityToDelete.CanNoteK).SingleOrDefaultAsync();

            if (objToDelete != null) {
                context.CanNoteFs.Remove(objToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Includes are applied before ProjectTo. The CandidateQuestionModel mapping decides which
        /// columns and related rows are actually selected.
        /// </summary>
        public async Task<IEnumerable<CandidateQuestionModel>> GetAsync(Expression<Func<CanQuestF, bool>> filter = null, string includeProperties = "") {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<CanQuestF> query = context.CanQuestFs;
            if (filter != null) {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties)) {
                foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    query = query.Include(includeProperty);
                }
            }

            return await query.ProjectTo<CandidateQuestionModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
        }

        /// <summary>
        /// For each filtered CanDataF row, loads the newer question rows. When a candidate has
        /// none, it converts that candidate's legacy survey text into questions and notes and saves
        /// them. The first call for such a candidate therefore writes rows that later calls read
        /// back. Errors are logged and the whole call returns an empty list.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(
            List<Expression<Func<CanDataF, bool>>> filterList = null,
            Func<string, string, string, Task<string>> translateFunction = null
        ) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs.AsQueryable();

                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }
                
                // Runs synchronously with ToList and reads RaceF and its election through
                // navigations, which the Select turns into joins without explicit includes.
                var response = query
                .Select(c => new CandidateProfileQuestionnaireModel() {
                        ElecK = c.ElecK,    
                        RaceK = c.RaceK,
                        CanK = c.CanK,
                        PrimaryPartyK = c.PrimaryPartyK,
                        ShowSurveyDisclaimer = c.ShowSurveyDisclaimer,
                        // Mapping Legacy Survey Fields
                        LegacySurvQues = c.SurvQues,
                        LegacySurvCat = c.SurvCat,
                        LegacySurvAns = c.SurvAns,
                        LegacySurvNotes = c.SurvNotes,
                        LegacySurvSources = c.SurvSources,
                        LegacySurvNotesJson = c.SurvNotesJson,
                        RaceIsReadyToPublish = c.CanF.RaceF.IsReadyToPublish,
                        ElectionPublishType = c.CanF.RaceF.ElecKNavigation.ElecPublishTypeK
                    }).ToList();

                foreach (var candidate in response) {
                    // collect questions
                    Expression<Func<CanQuestF, bool>> filter =
                        x => x.CanK == candidate.CanK && 
                              x.ElecK == candidate.ElecK && 
                              x.RaceK == candidate.RaceK;
                    // Gives "CanQuestLs,CanQuestNoteFs.CanQuestNoteLs", loading question languages
                    // plus each note with its languages.
                    string includeProps = string.Join(
                        ',',
                        nameof(CanQuestF.CanQuestLs),
                        nameof(CanQuestF.CanQuestNoteFs) + "." + nameof(CanQuestNoteF.CanQuestNoteLs)
                    );
                    candidate.CandidateQuestions = (await GetAsync(filter, includeProps)).ToList();

                    // Only candidates with no question rows at all take the legacy path; one
                    // existing question skips conversion for that candidate entirely.
                    if (!candidate.CandidateQuestions.Any()) {
                        await ProcessLegacyQuestionnaire(candidate, translateFunction);
                    }
                }

                return response;
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }

        /// <summary>
        /// The legacy fields are parallel lists split on '\r': entry i of each field belongs to
        /// question i, and the question field decides the count. For example, questions "Q1\rQ2"
        /// with answers "Yes" give Q2 an empty answer. A null in any field except the JSON notes
        /// throws on Split; that is logged here, and questions already saved stay saved.
        /// </summary>
        private async Task ProcessLegacyQuestionnaire(CandidateProfileQuestionnaireModel candidate, Func<string, string, string, Task<string>> translateFunction) {
            try {
                string[] legacyCanQuestQuestions = candidate.LegacySurvQues.Split('\r');
                string[] legacyCanQuestAnswers = candidate.LegacySurvAns.Split('\r');
                string[] legacyCanQuestNotes = candidate.LegacySurvNotes.Split('\r');
                string[] legacyCanQuestSources = candidate.LegacySurvSources.Split('\r');
                string[] legacyCanQuestCategories = candidate.LegacySurvCat.Split('\r');
                string[] legacyCanQuestJsonNotes = candidate.LegacySurvNotesJson?.Split('\r') ?? [];

                for (int i = 0; i < legacyCanQuestQuestions.Length; i++) {
                    string category = legacyCanQuestCategories.ElementAtOrDefault(i);
                    // A missing category entry gives 90, the same value passed to SafeToInt as its
                    // fallback.
                    int categoryK = category == null ? 90 : category.SafeToInt(90);
                    string answer = legacyCanQuestAnswers.ElementAtOrDefault(i) ?? "";

                    CandidateQuestionModel canQuestF = await CreateAndAddCandidateQuestionModel(candidate, legacyCanQuestQuestions[i], categoryK, answer, translateFunction);
                    // The question is saved before its notes are built, because UpsertAsync fills
                    // CanQuestK and both note helpers copy that key into each note.
                    await UpsertAsync(canQuestF);
                    // Category is set on the model after the save, for display only; only
                    // OriginalCategoryK was part of the saved data.
                    canQuestF.Category = LookupStatic.GetCategory(categoryK);

                    await AddOldStyleQuestionnaireNotes(canQuestF, legacyCanQuestNotes.ElementAtOrDefault(i) ?? "", legacyCanQuestSources.ElementAtOrDefault(i) ?? "", translateFunction);
                    await AddJsonNotes(canQuestF, legacyCanQuestJsonNotes.ElementAtOrDefault(i) ?? "", translateFunction);

                    candidate.CandidateQuestions.Add(canQuestF);
                }
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
        }

        /// <summary>
        /// Builds the question model in English with zeroed original survey and question keys, then
        /// fills the Spanish fields. It neither saves the model nor adds it to the candidate;
        /// ProcessLegacyQuestionnaire does both.
        /// </summary>
        private async Task<CandidateQuestionModel> CreateAndAddCandidateQuestionModel(CandidateProfileQuestionnaireModel candidate, string question, int categoryK, string answer, Func<string, string, string, Task<string>> translateFunction) {
            var canQuestF = new CandidateQuestionModel {
                ElecK = candidate.ElecK,
                RaceK = candidate.RaceK,
                PrimaryPartyK = candidate.PrimaryPartyK,
                CanK = candidate.CanK,
                OriginalSurveyK = 0,
                OriginalQuesK = 0,
                OriginalCategoryK = categoryK
            };

            // The answer text and its annotations are separated by three non-breaking-space
            // entities. Example: "Yes&nbsp;&nbsp;&nbsp; see record" gives Answer "Yes" and
            // Annotations "see record"; any third section is dropped.
            string[] answerSections = answer.Split("&nbsp;&nbsp;&nbsp;");
            canQuestF.EnglishLanguage.Question = question.Trim();
            // The answer part is kept untrimmed while the annotation part is trimmed; a missing
            // annotation part becomes "".
            canQuestF.EnglishLanguage.Answer = answerSections.ElementAtOrDefault(0) ?? "";
            canQuestF.EnglishLanguage.Annotations = answerSections.ElementAtOrDefault(1)?.Trim() ?? "";

            await TranslateCandidateQuestion(canQuestF, translateFunction);

            return canQuestF;
        }

        /// <summary>
        /// Empty note text creates nothing. Otherwise it adds one note with an empty caption, the
        /// legacy source as its URL, and the question's CanQuestK, which is only set once the
        /// question has been saved.
        /// </summary>
        private async Task AddOldStyleQuestionnaireNotes(CandidateQuestionModel canQuestF, string note, string source, Func<string, string, string, Task<string>> translateFunction) {
            if (!note.IsNullOrEmpty()) {
                var newNote = new CandidateQuestionNoteModel {
                    CanQuestK = canQuestF.CanQuestK,
                    SourceUrl = source ?? string.Empty
                };
                newNote.EnglishLanguage.Note = note;
                newNote.EnglishLanguage.NoteCaption = "";
                await TranslateCandidateQuestionNoteAsync(newNote, translateFunction);

                await UpsertAsync(newNote);

                canQuestF.QuestionNotes.Add(newNote);
            }
        }

        private async Task AddJsonNotes(CandidateQuestionModel canQuestF, string jsonNote, Func<string, string, string, Task<string>> translateFunction) {
            if (!jsonNote.IsNullOrEmpty()) {
                // PublishedNotes parses the JSON entry; each note with non-blank text becomes its
                // own saved note row on this question, in the order the parsed collection yields
                // them.
                var notes = new PublishedNotes(jsonNote);
                foreach (var note in notes) {
                    if (!note.Note.Trim().IsNullOrEmpty()) {
                        var newNote = CreateCandidateQuestionNoteModel(note);
                        newNote.CanQuestK = canQuestF.CanQuestK;
                        await TranslateCandidateQuestionNoteAsync(newNote, translateFunction);

                        await UpsertAsync(newNote);

                        canQuestF.QuestionNotes.Add(newNote);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the note's key, source, image and ordering fields and its English text and
        /// caption; the Spanish side is left for TranslateCandidateQuestionNoteAsync.
        /// </summary>
        private static CandidateQuestionNoteModel CreateCandidateQuestionNoteModel(PublishedNote note) {
            return new CandidateQuestionNoteModel() {
                NoteK = note.NoteK,
                SourceUrl = note.SourceUrl,
                SourceLinkText = note.SourceLinkText,
                ImageDate = note.ImageDate,
                ImageCapturedBy = note.ImageCapturedBy,
                Image = note.Image,
                ImageMimeType = note.ImageMimeType,
                ShowDisclaimer = note.ShowDisclaimer ?? false,
                SortOrder = note.SortOrder,
                ImageUrl = note.ImageURL,
                NoteKImageSelector = note.NoteKImageSelector,
                NoteKThumbnailSelector = note.NoteKThumbnailSelector,
                EnglishLanguage = {
                    Note = note.Note,
                    NoteCaption = note.NoteCaption
                }
            };
        }

        /// <summary>
        /// The callback takes (text, source culture, target culture) and is awaited once per field,
        /// one after another. With no callback the Spanish fields are set to "", so the saved
        /// Spanish language row still has text values.
        /// </summary>
        private async Task TranslateCandidateQuestion(CandidateQuestionModel question, Func<string, string, string, Task<string>> translateFunction) {
            if (translateFunction == null) {
                question.SpanishLanguage.Question = "";
                question.SpanishLanguage.Answer = "";
                question.SpanishLanguage.Annotations = "";
            }
            else {
                question.SpanishLanguage.Question = await translateFunction(question.EnglishLanguage.Question, "en-US", "es-US");
                question.SpanishLanguage.Answer = await translateFunction(question.EnglishLanguage.Answer, "en-US", "es-US");
                question.SpanishLanguage.Annotations = await translateFunction(question.EnglishLanguage.Annotations, "en-US", "es-US");
            }
        }

        /// <summary>
        /// Same rule as TranslateCandidateQuestion for a question note's text and caption:
        /// translated from en-US to es-US, or "" when no callback is given.
        /// </summary>
        private static async Task TranslateCandidateQuestionNoteAsync(CandidateQuestionNoteModel note, Func<string, string, string, Task<string>> translateFunction) {
            if (translateFunction == null) {
                note.SpanishLanguage.Note = "";
                note.SpanishLanguage.NoteCaption = "";
            }
            else {
                note.SpanishLanguage.Note = await translateFunction(note.EnglishLanguage.Note, "en-US", "es-US");
                note.SpanishLanguage.NoteCaption = await translateFunction(note.EnglishLanguage.NoteCaption, "en-US", "es-US");
            }
        }

        /// <summary>
        /// For each filtered candidate, loads note rows of the requested section. When there are
        /// none, it converts legacy text for the FinancialSourceDocuments and FromOtherSources
        /// sections. Any other section type has no legacy fallback and keeps an empty list.
        /// Converted notes are saved, so later calls find them.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(
            List<Expression<Func<CanDataF, bool>>> filterList = null,
            DbEnums.QuesT noteType = DbEnums.QuesT.FromOtherSources,
            Func<string, string, string, Task<string>> translateFunction = null) {
            try {
                using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();
                IQueryable<CanDataF> query = context.CanDataFs.AsQueryable();
                if (filterList != null && filterList.Count > 0) {
                    foreach (var filter in filterList) {
                        query = query.Where(filter);
                    }
                }

                var response = await query.ProjectTo<CandidateProfileNotesModel>(_mapper.ConfigurationProvider).AsNoTracking().ToListAsync();
                
                foreach (var candidate in response) {
                    Expression<Func<CanNoteF, bool>> filter =
                        x => x.CanK == candidate.CanK &&
                             x.ElecK == candidate.ElecK &&
                             x.RaceK == candidate.RaceK &&
                             x.SectionK == (int)noteType;
                    string includeProps = nameof(CanNoteF.CanNoteLs);

                    candidate.Notes = (await GetAsync(filter, includeProps)).ToList();
                    
                    if (!candidate.Notes.Any()) {
                        if (noteType == DbEnums.QuesT.FinancialSourceDocuments) {
                            await ProcessLegacyFinancialSourceDocumentsNotes(candidate, translateFunction);
                        }

                        if (noteType == DbEnums.QuesT.FromOtherSources) {
                            await ProcessLegacyFromOtherSourcesNotes(candidate, translateFunction);
                        }
                    }
                }

                return response;
            }
            catch (Exception e) {
                await StaticLog.LogException(e);
            }
            
            return [];
        }

        private async Task ProcessLegacyFromOtherSourcesNotes(CandidateProfileNotesModel candidate, Func<string, string, string, Task<string>> translateFunction = null) {
            // Blank stored text holds no notes; other text must be a JSON array of notes. Text that
            // does not parse throws, and the catch in GetCandidateNotesAsync then returns an empty
            // list for the whole call.
            var infoOtherSources = new PublishedNotes(candidate.LegacyInfoOtherSrcNotesJson);

            if (infoOtherSources.Any()) {
                await CreateAndAddCandidateNotes(candidate, infoOtherSources, DbEnums.QuesT.FromOtherSources, translateFunction);
            }

            // Plain legacy text, when not empty, becomes one more note saved after any JSON notes,
            // with empty source URL and link text.
            if (candidate.LegacyInfoOtherSrc.Length > 0) {
                await CreateAndAddCandidateNotes(candidate, candidate.LegacyInfoOtherSrc, DbEnums.QuesT.FromOtherSources, translateFunction);
            }
        }
        
        /// <summary>
        /// Only the JSON field is read for financial source documents; there is no plain-text
        /// fallback for this section.
        /// </summary>
        private async Task ProcessLegacyFinancialSourceDocumentsNotes(CandidateProfileNotesModel candidate, Func<string, string, string, Task<string>> translateFunction = null) {
            var finSrcDocNotes = new PublishedNotes(candidate.LegacyFinSrcDocJson);

            if (finSrcDocNotes.Any()) {
                await CreateAndAddCandidateNotes(candidate, finSrcDocNotes, DbEnums.QuesT.FinancialSourceDocuments, translateFunction);
            }
        }

        /// <summary>
        /// One note row per parsed note, each saved before the next and added to candidate.Notes in
        /// order. The parsed note's key is kept as OriginalNoteK, and only the note text is set on
        /// the English side. A failed save rethrows from UpsertAsync and ends the whole
        /// GetCandidateNotesAsync call with an empty result.
        /// </summary>
        private async Task CreateAndAddCandidateNotes(CandidateProfileNotesModel candidate, IEnumerable<PublishedNote> notes, DbEnums.QuesT sectionK, Func<string, string, string, Task<string>> translateFunction) {
            foreach(var note in notes) {
                var newNote = new CandidateNoteModel {
                    ElecK = candidate.ElecK,
                    RaceK = candidate.RaceK,
                    PrimaryPartyK = candidate.PrimaryPartyK,
                    CanK = candidate.CanK,
                    SectionK = (int)sectionK,
                    SourceUrl = note.SourceUrl,
                    SourceLinkText = note.SourceLinkText,
                    Image = note.Image,
                    ImageCapturedBy = note.ImageCapturedBy,
                    ImageDate = note.ImageDate,
                    ImageMimeType = note.ImageMimeType,
                    ShowDisclaimer = note.ShowDisclaimer ?? false,
                    SortOrder = note.SortOrder,
                    OriginalNoteK = note.NoteK
                };
                newNote.EnglishLanguage.Note = note.Note;
                await TranslateCandidateNoteAsync(newNote, translateFunction);
                
                await UpsertAsync(newNote);

                candidate.Notes.Add(newNote);
            }
        }
        
        /// <summary>
        /// Wraps a single plain-text note with the candidate's keys and the given section,
        /// translates it, saves it and appends it to the candidate's notes.
        /// </summary>
        private async Task CreateAndAddCandidateNotes(CandidateProfileNotesModel candidate, string note, DbEnums.QuesT sectionK, Func<string, string, string, Task<string>> translateFunction) {
            var newNote = new CandidateNoteModel {
                ElecK = candidate.ElecK,
                RaceK = candidate.RaceK,
                PrimaryPartyK = candidate.PrimaryPartyK,
                CanK = candidate.CanK,
                SectionK = (int)sectionK,
                SourceUrl = "",
                SourceLinkText = ""
            };
            newNote.EnglishLanguage.Note = note;
            await TranslateCandidateNoteAsync(newNote, translateFunction);

            await UpsertAsync(newNote);

            candidate.Notes.Add(newNote);
        }

        /// <summary>
        /// Only the note text is translated; with no callback the Spanish text is "".
        /// </summary>
        private static async Task TranslateCandidateNoteAsync(CandidateNoteModel note, Func<string, string, string, Task<string>> translateFunction) {
            note.SpanishLanguage.Note = translateFunction == null ? "" : await translateFunction(note.EnglishLanguage.Note, "en-US", "es-US");
        }

        /// <summary>
        /// Same pattern as the note upsert: a model whose CanQuestK matches no row is inserted.
        /// After the save, the generated question key and each language's keys are copied back into
        /// the model. ProcessLegacyQuestionnaire relies on that copy before building notes.
        /// </summary>
        public async Task UpsertAsync(CandidateQuestionModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanQuestF objToUpsert = await context.CanQuestFs.Where(x => x.CanQuestK == entityToUpsert.CanQuestK).SingleOrDefaultAsync();

            if (objToUpsert != null) {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.CanQuestFs.Update(objToUpsert);
            }
            else {
                objToUpsert = _mapper.Map<CandidateQuestionModel, CanQuestF>(entityToUpsert);
                context.CanQuestFs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) {
                try {
                    await context.SaveChangesAsync();
                       
                    entityToUpsert.CanQuestK = objToUpsert.CanQuestK;
                    foreach (CandidateQuestionLanguageModel? language in entityToUpsert.Languages) {
                        // Requires exactly one saved language row per culture name, compared
                        // without case; Single throws otherwise, and the exception is logged and
                        // rethrown.
                        CanQuestL? languageDb  = objToUpsert.CanQuestLs.Single(x => x.CultureInfoK.ToLower() == language.CultureInfoK.ToLower());
                        language.CanQuestLanguageK = languageDb.CanQuestLanguageK;
                        language.CanQuesK = languageDb.CanQuesK;
                    }
                }
                catch (Exception e) {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the question with the model's CanQuestK; a missing question is ignored.
        /// </summary>
        public async Task Delete(CandidateQuestionModel entityToDelete) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanQuestF? objToDelete = await context.CanQuestFs
                .Where(x => x.CanQuestK == entityToDelete.CanQuestK)
                .SingleOrDefaultAsync();

            if (objToDelete != null) {
                context.CanQuestFs.Remove(objToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Reader for question note rows, untracked and mapped after loading; errors are not caught
        /// here.
        /// </summary>
        public async Task<IEnumerable<CandidateQuestionNoteModel>> GetAsync(Expression<Func<CanQuestNoteF, bool>> filter = null, string includeProperties = "") {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<CanQuestNoteF> query = context.CanQuestNoteFs;
            if (filter != null) {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties)) {
                foreach (var includeProperty in includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    query = query.Include(includeProperty);
                }
            }

            List<CanQuestNoteF>? response = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<CanQuestNoteF>, IEnumerable<CandidateQuestionNoteModel>>(response);
        }

        /// <summary>
        /// Inserts or updates one question note by CanQuestNoteK, then copies the generated keys
        /// back to the model and its language models. Each language needs exactly one saved row
        /// with the same culture name.
        /// </summary>
        public async Task UpsertAsync(CandidateQuestionNoteModel entityToUpsert) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanQuestNoteF objToUpsert = await context.CanQuestNoteFs.Where(x => x.CanQuestNoteK == entityToUpsert.CanQuestNoteK).SingleOrDefaultAsync();

            if (objToUpsert != null) {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.CanQuestNoteFs.Update(objToUpsert);
            }
            else {
                objToUpsert = _mapper.Map<CandidateQuestionNoteModel, CanQuestNoteF>(entityToUpsert);
                context.CanQuestNoteFs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged) {
                try {
                    await context.SaveChangesAsync();
                       
                    entityToUpsert.CanQuestNoteK = objToUpsert.CanQuestNoteK;
                    foreach (CandidateQuestionNoteLanguageModel? language in entityToUpsert.Languages) {
                        CanQuestNoteL? languageDb  = 
                            objToUpsert.CanQuestNoteLs.Single(x => x.CultureInfoK.ToLower() == language.CultureInfoK.ToLower());
                        language.CanQuestNoteLanguageK = languageDb.CanQuestNoteLanguageK;
                        language.CanQuestNoteK = languageDb.CanQuestNoteK;
                    }
                }
                catch (Exception e) {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the question note with the model's CanQuestNoteK; a missing note is ignored.
        /// </summary>
        public async Task Delete(CandidateQuestionNoteModel entityToDelete) {
            using VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>();

            CanQuestNoteF? objToDelete = await context.CanQuestNoteFs
                .Where(x => x.CanQuestNoteK == entityToDelete.CanQuestNoteK)
                .SingleOrDefaultAsync();

            if (objToDelete != null) {
                context.CanQuestNoteFs.Remove(objToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Bulk conversion of legacy survey text into question rows for candidates that have none.
        /// One context serves the whole run: questions are queued with Add and saved once per page,
        /// and the callback fills the Spanish fields. Notes are not saved one by one as in
        /// ProcessLegacyQuestionnaire; they stay on the question model that is mapped and added.
        /// </summary>
        public async Task InsertQuestionnaireTranslate(int startPage, int maxPages, int pageSize, Func<string, string, string, Task<string>> TranslateFunction = null) {
            await using var context = DbContextFactory.NewContext<VgFinalContext>();
            {
                var canQuests = new List<CanDataF>();
                int unconverted = 0;
                // The list starts empty, so the first pass runs only when startPage is 1; called
                // with any other startPage, the method does no work. Later passes need the last
                // page to have returned rows and startPage below maxPages. With startPage 1 and
                // maxPages 3, pages run while startPage is 1 and 2, then 3 < 3 ends the loop.
                while (startPage == 1 || (canQuests.Count > 0 && startPage < maxPages)) {
                    // Selects CanDataF rows with no CanQuestF row on all four keys. Rows converted
                    // and saved on an earlier pass drop out of this filter. Skip then only has to
                    // pass over candidates that produced no question, counted in unconverted.
                    canQuests = await context.CanDataFs
                        .Where(cd => !context.CanQuestFs
                            .Any(cq =>
                                cq.ElecK == cd.ElecK &&
                                cq.RaceK == cd.RaceK &&
                                cq.PrimaryPartyK == cd.PrimaryPartyK &&
                                cq.CanK == cd.CanK
                            )
                        )
                        .Skip(unconverted)
                        .Take(pageSize)
                        .ToListAsync();

                    foreach (var canQuest in canQuests) {
                        // Counts questions queued for this candidate; it stays 0 when the
                        // candidate's fields throw before any question is added.
                        int added = 0;
                        try {
                            // An empty question field splits into one empty entry, so it still
                            // yields one question with blank text. A null field throws and is
                            // caught by the candidate-level catch.
                            string[] legacyCanQuestQuestions = canQuest.SurvQues.Split('\r');
                            string[] legacyCanQuestAgreeDis = canQuest.SurvAgreeDis.Split('\r');
                            string[] legacyCanQuestAnswers = canQuest.SurvAns.Split('\r');
                            string[] legacyCanQuestNotes = canQuest.SurvNotes.Split('\r');
                            string[] legacyCanQuestSources = canQuest.SurvSources.Split('\r');
                            string[] legacyCanQuestCategories = canQuest.SurvCat.Split('\r');
                            // A null notes-JSON field becomes a single empty entry, which holds no
                            // notes.
                            string[] legacyCanQuestJsonNotes = canQuest.SurvNotesJson == null ? [""] : canQuest.SurvNotesJson.Split('\r');

                            int quesLength = legacyCanQuestQuestions.Length;
                            for (int i = 0; i < quesLength; i++) {
                                // A failure on one question is logged and skips only that
                                // question; the others for the same candidate still proceed.
                                try {
                                    var canQuestQuestion = new CandidateQuestionModel {
                                        ElecK = canQuest.ElecK,
                                        RaceK = canQuest.RaceK,
                                        PrimaryPartyK = canQuest.PrimaryPartyK,
                                        CanK = canQuest.CanK,
                                        OriginalSurveyK = 0,
                                        OriginalQuesK = 0,
                                        OriginalCategoryK = legacyCanQuestCategories.Length > i ? legacyCanQuestCategories[i].SafeToInt(90) : 90
                                    };
                                    // The answer index falls back to 255 under the same Length > i
                                    // rule.
                                    canQuestQuestion.AnswerIndex = legacyCanQuestAgreeDis.Length > i ? legacyCanQuestAgreeDis[i].SafeToInt(255) : 255;

                                    canQuestQuestion.EnglishLanguage.Question = legacyCanQuestQuestions[i].Trim();
                                    if (legacyCanQuestAnswers.Length > i) {
                                        // An answer that is blank after trimming gives empty
                                        // answer and annotations. Otherwise the text before the
                                        // first triple "&nbsp;" is kept untrimmed as the answer,
                                        // and the next part, trimmed, as the annotations.
                                        if (legacyCanQuestAnswers[i].Trim().IsNullOrEmpty()) {
                                            canQuestQuestion.EnglishLanguage.Answer = "";
                                            canQuestQuestion.EnglishLanguage.Annotations = "";
                                        }
                                        else {
                                            var answerSections = legacyCanQuestAnswers[i].Split("&nbsp;&nbsp;&nbsp;");
                                            canQuestQuestion.EnglishLanguage.Answer = answerSections[0];
                                            canQuestQuestion.EnglishLanguage.Annotations = answerSections.Length > 1 ? answerSections[1].Trim() : "";
                                        }
                                    }
                                    else {
                                        canQuestQuestion.EnglishLanguage.Answer = "";
                                        canQuestQuestion.EnglishLanguage.Annotations = "";
                                    }

                                    // Same translation rule as TranslateCandidateQuestion, written
                                    // out inline: en-US to es-US per field, or "" when no callback
                                    // is supplied.
                                    if (TranslateFunction == null) {
                                        canQuestQuestion.SpanishLanguage.Question = "";
                                        canQuestQuestion.SpanishLanguage.Answer = "";
                                        canQuestQuestion.SpanishLanguage.Annotations = "";
                                    }
                                    else {
                                        canQuestQuestion.SpanishLanguage.Question = await TranslateFunction(canQuestQuestion.EnglishLanguage.Question, "en-US", "es-US");
                                        canQuestQuestion.SpanishLanguage.Answer = await TranslateFunction(canQuestQuestion.EnglishLanguage.Answer, "en-US", "es-US");
                                        canQuestQuestion.SpanishLanguage.Annotations = await TranslateFunction(canQuestQuestion.EnglishLanguage.Annotations, "en-US", "es-US");
                                    }

                                    // A non-empty legacy note becomes a question note with the
                                    // matching legacy source as its URL, or "" when the sources
                                    // list is shorter.
                                    if (legacyCanQuestNotes.Length > i && !legacyCanQuestNotes[i].IsNullOrEmpty()) {
                                        var newNote = new CandidateQuestionNoteModel {
                                            SourceUrl = legacyCanQuestSources.Length > i ? legacyCanQuestSources[i] : "",
                                            SourceLinkText = ""
                                        };
                                        newNote.EnglishLanguage.Note = legacyCanQuestNotes[i];

                                        canQuestQuestion.QuestionNotes.Add(newNote);
                                    }

                                    if (legacyCanQuestJsonNotes.Length > i) {
                                        var notes = new PublishedNotes(legacyCanQuestJsonNotes[i]);
                                        foreach (var note in notes) {
                                            // JSON notes with blank text are skipped; the rest
                                            // copy all key, source and image fields plus the
                                            // English text and caption.
                                            if (!note.Note.Trim().IsNullOrEmpty()) {
                                                var newNote = new CandidateQuestionNoteModel() {
                                                    NoteK = note.NoteK,
                                                    SourceUrl = note.SourceUrl,
                                                    SourceLinkText = note.SourceLinkText,
                                                    ImageDate = note.ImageDate,
                                                    ImageCapturedBy = note.ImageCapturedBy,
                                                    Image = note.Image,
                                                    ImageMimeType = note.ImageMimeType,
                                                    ShowDisclaimer = note.ShowDisclaimer ?? false,
                                                    SortOrder = note.SortOrder,
                                                    ImageUrl = note.ImageURL,
                                                    NoteKImageSelector = note.NoteKImageSelector,
                                                    NoteKThumbnailSelector = note.NoteKThumbnailSelector,
                                                };
                                                newNote.EnglishLanguage.Note = note.Note;
                                                newNote.EnglishLanguage.NoteCaption = note.NoteCaption;
                                                if (TranslateFunction == null) {
                                                    newNote.SpanishLanguage.Note = "";
                                                    newNote.SpanishLanguage.NoteCaption = "";
                                                }
                                                else {
                                                    newNote.SpanishLanguage.Note = await TranslateFunction(newNote.EnglishLanguage.Note, "en-US", "es-US");
                                                    newNote.SpanishLanguage.NoteCaption = await TranslateFunction(newNote.EnglishLanguage.NoteCaption, "en-US", "es-US");
                                                }

                                                canQuestQuestion.QuestionNotes.Add(newNote);
                                            }
                                        }
                                    }

                                    // The question is only queued in the shared context here;
                                    // nothing reaches the database until SaveChangesAsync after
                                    // the page.
                                    var dbCanQuest = _mapper.Map<CandidateQuestionModel, CanQuestF>(canQuestQuestion);
                                    context.CanQuestFs.Add(dbCanQuest);
                                    added++;
                                }
                                catch (Exception e) {
                                    await StaticLog.LogException(e);
                                }
                            }
                        }
                        catch (Exception e) {
                            await StaticLog.LogException(e);
                        }
                        // A candidate with no queued question would match the filter again on the
                        // next pass. Counting it here makes the next query skip past it instead of
                        // fetching it again.
                        if (added == 0) {
                            unconverted++;
                        }
                    }

                    // One save covers every question queued on this page; a failure is logged and
                    // the loop still moves on to the next page.
                    try {
                        await context.SaveChangesAsync();
                    }
                    catch (Exception e) {
                        await StaticLog.LogException(e);
                    }

                    // startPage only counts passes toward maxPages; which rows come next is
                    // decided by the not-yet-converted filter and the unconverted skip.
                    startPage += 1;
                }
            }
        }
    }
}
