/*
 * Reads and writes elections, political offices, races and candidates through Entity Framework
 * Core, mapping between entity types and models with the injected AutoMapper instance, which is
 * the only state kept between calls. Each public method opens its own VGContext (and, for checks
 * against final records, a VgFinalContext) and disposes it before returning, so entities never
 * carry over from one call to the next. The generic GetAsync overloads apply filter expressions
 * and comma-separated include paths, and several specialised readers add fixed includes and
 * orderings. Inserts and updates for elections, offices and races share one pattern: a new row is
 * saved bare to get its generated key, the key is copied into the model's language entries, and
 * the method calls itself to take the update path. Deletes combine tracked removals, stored
 * procedures and raw SQL, and the election utilities reset candidate flags, set incumbents and
 * copy an election through a stored procedure.
 */
using AutoMapper;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
    {
    public partial class ElectionRepository : IElectionRepository
        {
        /// <summary>
        /// Set once in the constructor and used by every method to convert entities to and from
        /// models.
        /// </summary>
        internal readonly IMapper _mapper;

        public ElectionRepository(IMapper mapper)
            {
            _mapper = mapper;
            }

    #region IElectionRepository Implementation

        public IEnumerable<ElectionModel> Get(List<System.Linq.Expressions.Expression<Func<ElecT, bool>>> filter = null, string includeProperties = "")
            {
            // Blocks the calling thread until GetAsync finishes; running it through Task.Run keeps
            // the await off the caller's synchronization context, and GetAwaiter().GetResult()
            // rethrows the original exception rather than an AggregateException.
            return Task.Run(async () => await GetAsync(filterList: filter, includeProperties: includeProperties)).GetAwaiter().GetResult();
            }

        /// <summary>
        /// Each filter adds its own Where, so the filters combine with AND; a null or empty list
        /// returns every ElecT row. includeProperties is split on commas with empty entries
        /// dropped, so "ElecLs,StateKNavigation" adds two string includes and ",," adds none;
        /// entries are not trimmed, so each name must match a navigation exactly.
        /// </summary>
        public async Task<IEnumerable<ElectionModel>> GetAsync(List<System.Linq.Expressions.Expression<Func<ElecT, bool>>> filterList = null, string includeProperties = "")
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var query = context.ElecTs.AsQueryable();
                if (filterList != null && filterList.Count > 0)
                    {
                    foreach (var filter in filterList)
                        {
                        query = query.Where(filter);
                        }
                    }
                if (!string.IsNullOrEmpty(includeProperties))
                    {
                    foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                        query = query.Include(includeProperty);
                        }
                    }

                // AsNoTracking loads detached entities, which is enough because they are only
                // mapped and the context is disposed straight after.
                var dbObj = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<ElecT>, IEnumerable<ElectionModel>>(dbObj);
                }
            }

        /// <summary>
        /// Returns the VG elections that match the filters and do not yet have a matching ElecF row
        /// in the final database, keyed by ElecK.
        /// </summary>
        public async Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinkAsync(List<System.Linq.Expressions.Expression<Func<ElecT, bool>>> filterList)
            {
            using (var contextT = DbContextFactory.NewContext<VGContext>(300))
            using (var contextF = DbContextFactory.NewContext<VgFinalContext>(300))
                {
                var query = contextT.ElecTs.AsQueryable();
                if (filterList != null && filterList.Count > 0)
                    {
                    foreach (var filter in filterList)
                        {
                        query = query.Where(filter);
                        }
                    }
                List<ElecT> response = new List<ElecT>();
                try
                    {
                    // A failing query is logged and rethrown, so the caller still receives the
                    // exception.
                    response = await query.ToListAsync();
                    }
                catch (Exception ex)
                    {
                    await StaticLog.LogException(ex);
                    throw;
                    }

                // The keys of the loaded elections go into the VgFinalContext query as a Contains
                // filter, so only final records for these elections are fetched rather than the
                // whole table.
                var elecFKs = response.Select(e => e.ElecK).ToList();
                var elecFRecords = await contextF.ElecFs
                    .Include(x => x.ElecLs)
                    .Where(e => elecFKs.Contains(e.ElecK))
                    .ToListAsync();
                // Keeps only elections with no final record, for example VG keys 1, 2 and 3 with a
                // final record for 2 leave 1 and 3.
                var dbObj = response.Where(e => !elecFRecords.Any(f => f.ElecK == e.ElecK)).ToList();
                return _mapper.Map<List<ElectionLinkRecord>>(dbObj);
                }
            }

        public async Task<IEnumerable<ElectionModel>> GetCurrentElectionsAsync()
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                // The comparison is strictly greater than today's date, so an election whose
                // ElecDay is today is not returned.
                var dbObj = await context.ElecTs.Where(x => x.ElecDay > DateTime.Today)
                   .ToListAsync();

                return _mapper.Map<List<ElecT>, IEnumerable<ElectionModel>>(dbObj);
                }
            }

        public async Task<IEnumerable<ElectionModel>> GetPresidentialElectionsAsync(string includeProperties = "")
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                List<System.Linq.Expressions.Expression<Func<ElecT, bool>>> filters = new List<System.Linq.Expressions.Expression<Func<ElecT, bool>>>();
                // Presidential elections are those whose StateK is "--"; the filter is passed to
                // GetAsync, which opens its own context for the query.
                filters.Add(x => x.StateK == "--");
                return await GetAsync(filterList: filters, includeProperties: includeProperties);
                }
            }


        /// <summary>
        /// GetElecTByID yields null when no election has this id, and that null is passed to the
        /// mapper as it is.
        /// </summary>
        public ElectionModel GetByID(int id)
            {
            var dbObj = GetElecTByID(id);
            return _mapper.Map<ElecT, ElectionModel>(dbObj);
            }

        /// <summary>
        /// Reads StateK straight from value, so a null value throws a NullReferenceException before
        /// any query runs.
        /// </summary>
        public async Task<IEnumerable<ElectionModel>> GetElectionsForUSState(USStateModel value) => await GetElectionsForUSState(value.StateK);

        /// <summary>
        /// A null or empty stateK skips the database and returns an empty list; a query failure is
        /// logged and also ends in an empty list, so callers cannot tell a failure from a state
        /// with no elections.
        /// </summary>
        public async Task<IEnumerable<ElectionModel>> GetElectionsForUSState(string stateK)
            {
            if (!string.IsNullOrEmpty(stateK))
                {
                using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                    {
                    try
                        {
                        // Sorting by StateK after filtering on a single StateK leaves ElecDay as
                        // the order that matters; ElecLs is included three times so that each of
                        // its three translation navigations is loaded.
                        List<ElecT> elecTs = await vgContext.ElecTs.Where(e => e.StateK == stateK)
                                            .OrderBy(e => e.StateK)
                                            .ThenBy(e => e.ElecDay)
                                            .Include(x => x.ElecLs)
                                            .ThenInclude(x => x.TranslationDataT)
                                            .Include(x => x.ElecLs)
                                            .ThenInclude(x => x.TranslationDataT1)
                                            .Include(x => x.ElecLs)
                                            .ThenInclude(x => x.TranslationDataTNavigation)
                                            .AsNoTracking()
                                            .ToListAsync();
                        return _mapper.Map<IEnumerable<ElecT>, IEnumerable<ElectionModel>>(elecTs);
                        }
                    catch (Exception ex)
                        {
                        await StaticLog.LogException(ex);
                        }
                    }
                }
            return Enumerable.Empty<ElectionModel>().ToList();
            }


        /// <summary>
        /// Reports a preview as running only when the final ElecF record exists, has a LogRunPubK,
        /// that key matches a LogPubRunT row in the VG database, and that row has no StopTime yet;
        /// any missing link along the way returns false.
        /// </summary>
        public async Task<bool> IsElecPreviewInProgress(int elecK)
            {
            using (var context = DbContextFactory.NewContext<VgFinalContext>(300))
            using (var contextT = DbContextFactory.NewContext<VGContext>(300))
                {
                int? logPubRunK;
                var record = await context.ElecFs.Where(e => e.ElecK == elecK).FirstOrDefaultAsync();
                if (record == null)
                    return false;
                logPubRunK = record.LogRunPubK;
                if (!logPubRunK.HasValue)
                    return false;

                // The run key comes from the final database, but the run log itself is read from
                // VGContext, which is why both contexts are open.
                var runRecord = await contextT.LogPubRunTs.Where(l => l.LogPubRunK == logPubRunK).FirstOrDefaultAsync();
                if (runRecord == null)
                    return false;
                if (!runRecord.StopTime.HasValue)
                    return true;
                return false;
                }
            }
        #endregion IElectionRepository Implementation

        #region IRepository<ElectionModel> Implementation
        /// <summary>
        /// Insert and Update share one path; whether a row is added or changed depends only on
        /// whether ElecK is found in the database.
        /// </summary>
        public async Task Insert(ElectionModel entityToInsert) => await UpsertAsync(entityToInsert);

        public async Task Update(ElectionModel entityToUpdate) => await UpsertAsync(entityToUpdate);

        /// <summary>
        /// Looks the election up by ElecK on a tracked query, so the update path can map onto the
        /// loaded entity and have EF Core write the differences.
        /// </summary>
        private async Task UpsertAsync(ElectionModel entityToUpsert)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var objToUpsert = await context.ElecTs.SingleOrDefaultAsync(x => x.ElecK == entityToUpsert.ElecK);
                if (objToUpsert == null)
                    {
                    // Languages is set aside and cleared so that the first save writes only the
                    // ElecT row, before any language entry has a key to point at.
                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;
                    // Zeroing ElecK lets the database generate the key for the new row instead of
                    // taking whatever value the model carried.
                    entityToUpsert.ElecK = 0;
                    objToUpsert = _mapper.Map<ElectionModel, ElecT>(entityToUpsert);
                    context.ElecTs.Add(objToUpsert);
                    await context.SaveChangesAsync();
                    // After SaveChangesAsync the generated key is on the entity; it is copied back
                    // to the model and then to each language entry and its three translation data
                    // objects.
                    entityToUpsert.ElecK = objToUpsert.ElecK;
                    entityToUpsert.Languages = saveLanguages;
                    // Languages must be non-null here; a null list throws a NullReferenceException
                    // after the bare row has already been saved.
                    foreach (var language in entityToUpsert.Languages)
                        {
                        language.ElecK = objToUpsert.ElecK;
                        language.TranslationElecAlertData.ObjectIntK = objToUpsert.ElecK;
                        language.TranslationElecNoteData.ObjectIntK = objToUpsert.ElecK;
                        language.TranslationElecPresidentialNoteData.ObjectIntK = objToUpsert.ElecK;
                        }
                    // The second call now finds the row by ElecK and takes the update path, which
                    // writes the language entries; the return stops this call from going on to the
                    // update branch itself.
                    await UpsertAsync(entityToUpsert);
                    return;
                    }
                else
                    {
                    try
                        {
                        // Maps the model onto the tracked entity in place, and Update marks it and
                        // the entities it reaches for saving.
                        _mapper.Map<ElectionModel, ElecT>(entityToUpsert, objToUpsert);
                        context.ElecTs.Update(objToUpsert);
                        if (context.Entry(objToUpsert).State != Microsoft.EntityFrameworkCore.EntityState.Unchanged)
                            {
                            await context.SaveChangesAsync();
                            // After saving, the generated keys of the language rows are copied
                            // back into the model, matched by CultureInfoK; First throws when a
                            // model language has no ElecL row with the same culture.
                            foreach (var language in entityToUpsert.Languages)
                                {
                                var lang = objToUpsert.ElecLs.First(x => x.CultureInfoK == language.CultureInfoK);
                                language.ElecTranslationK = lang.ElecTranslationK;
                                language.TranslationElecAlertData.TranslationDataK = lang.TranslationDataT.TranslationDataK;
                                language.TranslationElecNoteData.TranslationDataK = lang.TranslationDataT1.TranslationDataK;
                                language.TranslationElecPresidentialNoteData.TranslationDataK = lang.TranslationDataTNavigation.TranslationDataK;
                                }
                            }
                        }
                    catch (Exception ex)
                        {
                        await StaticLog.LogException(ex);
                        // The exception is logged and rethrown, so the caller sees the failure
                        // even though the log entry is already written.
                        throw;
                        }
                    }
                }
            }

        public async Task Delete(ElectionModel entityToDelete)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                // Deletion is left to the DeleteElection stored procedure, keyed only by the
                // model's ElecK.
                await PRIVEMEX.Data.Db.StoredProcedures.DeleteElection(entityToDelete.ElecK);
                }
            }
        #endregion IRepository<ElectionModel> Implementation

        #region Election Utilities
        /// <summary>
        /// Copies an election after preparing its candidates: ones who did not win their race are
        /// cleared, winners optionally become incumbents, and the DeleteElection-style CopyElection
        /// stored procedure creates the new ElecT that is mapped and returned.
        /// </summary>
        public async Task<ElectionModel> CopyElection(ElectionModel entityToCopy, bool setIncumbents = false)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                // Selects the election's candidates whose RaceWonK matches neither their primary
                // race (RaceK) nor their secondary race (RaceSecK).
                var candidates = await context.PersTs.Where(c => c.RaceKNavigation.OfficeKNavigation.ElecK == entityToCopy.ElecK
                        && c.RaceWonK != c.RaceK
                        && c.RaceWonK != c.RaceSecK)
                    .ToArrayAsync();
                foreach (var can in candidates)
                    {
                    // Sets both the candidate type and the active type to None on each candidate
                    // selected above.
                    can.CandidateTypeK = (int)DbEnums.CandidateType.None;
                    can.PersActiveTypeK = (int)DbEnums.PersActiveType.None;
                    }
                // The flag changes are saved before the stored procedure runs, so they are already
                // in the database when it executes.
                await context.SaveChangesAsync();

                if (setIncumbents)
                    {
                    // Loads the election's candidates that have a RaceWonK, together with their
                    // primary race and its office, because the race's Text is copied onto each
                    // one.
                    var perstsWon = await context.PersTs
                        .Include(x => x.RaceKNavigation)
                        .ThenInclude(r => r.OfficeKNavigation)
                        .Where(c => c.RaceKNavigation.OfficeKNavigation.ElecK == entityToCopy.ElecK
                            & c.RaceWonK != null)
                        .ToArrayAsync();
                    foreach (var can in perstsWon)
                        {
                        // The race the candidate won becomes their incumbent race, and
                        // OfficeHeldNow takes the text of their primary race.
                        can.RaceIncumbK = can.RaceWonK;
                        can.OfficeHeldNow = can.RaceKNavigation.Text;
                        }
                    await context.SaveChangesAsync();
                    }

                // Runs only after every SaveChangesAsync above has completed.
                var newElecT = await StoredProcedures.CopyElection(entityToCopy.ElecK);

                return _mapper.Map<ElecT, ElectionModel>(newElecT);
                }
            }

        /// <summary>
        /// Clears the new and read markers on everything tied to an election: candidates, endorser
        /// links and notes attached through a candidate's race or directly through a race.
        /// </summary>
        public async Task ClearNewFlagIndicators(ElectionModel entity)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var candidates = await context.PersTs.Where(c => c.RaceKNavigation.OfficeKNavigation.ElecK == entity.ElecK)
                    .ToArrayAsync();
                foreach (var can in candidates)
                    {
                    // Only the NewRecord flag changes here; these candidates are written by the
                    // single SaveChangesAsync at the end.
                    can.NewRecord = false;
                    }
                var endorserLinks = await context.EndorserRs
                    .Where(e => e.CanKNavigation.RaceKNavigation.OfficeKNavigation.ElecK == entity.ElecK)
                    .ToArrayAsync();
                foreach (var er in endorserLinks)
                    {
                    er.NewFlag = false;
                    }
                // A note belongs to the election when either its candidate's race or its own race
                // sits under an office of this election.
                var notes = await context.NoteTs
                    .Where(n => n.CanKNavigation.RaceKNavigation.OfficeKNavigation.ElecK == entity.ElecK ||
                    n.Race.OfficeKNavigation.ElecK == entity.ElecK)
                    .ToListAsync();
                foreach (var n in notes)
                    {
                    n.NewFlag = false;
                    n.ReadFlag = false;
                    string sqlString = "DELETE FROM case_note_translations where rec_new_flag=1 and note_k={0}";
                    // The raw DELETE runs on the database at once, for each note in turn, and is
                    // not part of the final SaveChangesAsync, so these rows are already gone if
                    // that save later fails.
                    await context.Database.ExecuteSqlRawAsync(sqlString, n.NoteK);
                    // if end_date not set and note begin date in future then expire the note
                    if (n.EndDate == null && n.BeginDate > DateTime.Now)
                        {
                        // Sets EndDate one day before BeginDate; a note that begins three days
                        // from now ends two days from now, so its end comes before its start.
                        n.EndDate = n.BeginDate.AddDays(-1);
                        }
                    }
                // One save writes all the flag changes on candidates, endorser links and notes
                // together.
                await context.SaveChangesAsync();
                }
            }

        /// <summary>
        /// Runs synchronously and returns false as soon as any race under an office of the election
        /// has a VotingDistrict that is empty or whitespace-only after Trim.
        /// </summary>
        public bool AreRacesConfiguredProperly(int eleck)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                // True only when no race in the election has a blank voting district.
                return !context.RaceTs.Where(x => x.OfficeKNavigation.ElecK == eleck && x.VotingDistrict.Trim() == "")
                    .ToList()
                    .Any();
                }
            }
        #endregion Election Utilities

        #region Political Office Utilities
        /// <summary>
        /// Same filter-and-include logic as the ElecT overload, applied to OfficeT and mapped to
        /// PoliticalOfficeModel; the overloads differ only in the expression's element type.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetAsync(List<System.Linq.Expressions.Expression<Func<OfficeT, bool>>> filterList = null, string includeProperties = "")
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var query = context.OfficeTs.AsQueryable();
                if (filterList != null && filterList.Count > 0)
                    {
                    foreach (var filter in filterList)
                        {
                        query = query.Where(filter);
                        }
                    }
                if (!string.IsNullOrEmpty(includeProperties))
                    {
                    foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                        query = query.Include(includeProperty);
                        }
                    }

                var dbObj = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<OfficeT>, IEnumerable<PoliticalOfficeModel>>(dbObj);
                }
            }
        /// <summary>
        /// A null or zero eleck returns an empty list without opening a context; otherwise offices
        /// come back ordered by OfficeLevelK and then OfficeSeqK, with their translations, level,
        /// type, survey and district type loaded.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetOfficesForElectionAsync(int? eleck)
            {
            if (eleck.GetValueOrDefault() == 0)
                return Enumerable.Empty<PoliticalOfficeModel>().ToList();

            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                var x = await vgContext.OfficeTs
                    .Include(x => x.OfficeLs)
                    .ThenInclude(l => l.TranslationDataT)
                    .Include(x => x.OfficeLevelKNavigation)
                    .ThenInclude(o => o.OfficeLevelLs)
                    .ThenInclude(l => l.TranslationDataT)
                    .Include(x => x.OfficeTypeKNavigation)
                    .Include(x => x.SurveyKNavigation)
                    .Include(x => x.LocDistTypeKNavigation)
                    .Where(o => o.ElecK == eleck)
                    .OrderBy(o => o.OfficeLevelK)
                    .ThenBy(o => o.OfficeSeqK)
                    .ToListAsync();
                return _mapper.Map<List<OfficeT>, IEnumerable<PoliticalOfficeModel>>(x);
                }
            }
        /// <summary>
        /// A null election returns an empty list; otherwise this delegates by ElecK, so an election
        /// with ElecK 0 also gives an empty list.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetOfficesForElectionAsync(ElectionModel election)
            {
            if (election == null)
                return Enumerable.Empty<PoliticalOfficeModel>().ToList();
            return await GetOfficesForElectionAsync(election.ElecK);
            }
        /// <summary>
        /// Selects offices from the given race models in memory before touching the database; each
        /// race must have a non-null Office, since its ElecK and OfficeLevelK are read directly.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetOfficesInRaces(int elecK, int officeLevelK, bool contestedRacesOnly, List<RaceModel> races)
            {
            // With contestedRacesOnly true a race needs at least two candidates, so a race with
            // CandidateCount 1 is dropped; with it false every race of the election and level
            // counts.
            var officeKs = races.Where(r => r.Office.ElecK == elecK && r.Office.OfficeLevelK == officeLevelK && (r.CandidateCount > 1 || !contestedRacesOnly))
                .Select(r => r.OfficeK)
                .Distinct()
                .ToList();
            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                // The office keys go in as a Contains filter; an empty key list matches no offices
                // and returns an empty result.
                var data = await vgContext.OfficeTs
                    .Where(x => officeKs.Contains(x.OfficeK))
                    .Include(x => x.OfficeLs)
                    .ThenInclude(x => x.TranslationDataT)
                    .ToListAsync();
                return _mapper.Map<List<OfficeT>, IEnumerable<PoliticalOfficeModel>>(data);
                }
            }
        /// <summary>
        /// Unlike the single-level overload, races without an Office are skipped rather than
        /// throwing, and a race passes when its office level is any one of officeLevels.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetOfficesInRaces(int elecK, List<PoliticalOfficeLevelModel> officeLevels, bool contestedRacesOnly, List<RaceModel> races)
            {
            var officeKs = races.Where(race =>
             {
                 if (race.Office != null && race.Office.ElecK == elecK)
                     {
                     if (!contestedRacesOnly || race.CandidateCount > 1)
                         {
                         return officeLevels.Any(ol => ol.OfficeLevelK == race.Office.OfficeLevelK);
                         }
                     }
                 return false;
             })
                .Select(race => race.Office.OfficeK)
                .Distinct()
                .ToList();
            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                var data = await vgContext.OfficeTs
                    .Where(x => officeKs.Contains(x.OfficeK))
                    .Include(x => x.OfficeLs)
                    .ThenInclude(x => x.TranslationDataT)
                    .Include(x => x.OfficeLevelKNavigation)
                    .ToListAsync();
                return _mapper.Map<List<OfficeT>, IEnumerable<PoliticalOfficeModel>>(data);
                }
            }

        public async Task InsertOffice(PoliticalOfficeModel entityToInsert) => await UpsertAsync(entityToInsert);

        public async Task UpdateOffice(PoliticalOfficeModel entityToUpdate) => await UpsertAsync(entityToUpdate);

        /// <summary>
        /// Same insert-then-recurse pattern as the election upsert, with one translation data
        /// object per language; OfficeK is not reset, so a new office is found missing by its
        /// current key and then gets the generated key from the database.
        /// </summary>
        public async Task UpsertAsync(PoliticalOfficeModel entityToUpsert)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var objToUpsert = await context.OfficeTs.SingleOrDefaultAsync(x => x.OfficeK == entityToUpsert.OfficeK);
                if (objToUpsert == null)
                    {
                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;
                    objToUpsert = _mapper.Map<PoliticalOfficeModel, OfficeT>(entityToUpsert);
                    context.OfficeTs.Add(objToUpsert);
                    await context.SaveChangesAsync();
                    entityToUpsert.OfficeK = objToUpsert.OfficeK;
                    entityToUpsert.Languages = saveLanguages;
                    // Languages must be non-null here, or the loop throws after the bare office
                    // row is saved.
                    foreach (var language in entityToUpsert.Languages)
                        {
                        language.OfficeK = objToUpsert.OfficeK;
                        language.TranslationOfficeLevelAlertData.ObjectIntK = objToUpsert.OfficeK;
                        }
                    // The recursive call finds the new office and takes the update path to write
                    // its language rows.
                    await UpsertAsync(entityToUpsert);
                    return;
                    }
                else
                    {
                    try
                        {
                        _mapper.Map<PoliticalOfficeModel, OfficeT>(entityToUpsert, objToUpsert);
                        context.OfficeTs.Update(objToUpsert);
                        if (context.Entry(objToUpsert).State != Microsoft.EntityFrameworkCore.EntityState.Unchanged)
                            {
                            await context.SaveChangesAsync();
                            foreach (var language in entityToUpsert.Languages)
                                {
                                // Copies the generated translation keys back into the model,
                                // matching on CultureInfoK; First throws when a language has no
                                // matching OfficeL row.
                                var lang = objToUpsert.OfficeLs.First(x => x.CultureInfoK == language.CultureInfoK);
                                language.OfficeTranslationK = lang.OfficeTranslationK;
                                language.TranslationOfficeLevelAlertData.TranslationDataK = lang.TranslationDataT.TranslationDataK;
                                }
                            }
                        }
                    catch (Exception ex)
                        {
                        await StaticLog.LogException(ex);
                        throw;
                        }
                    }
                }
            }

        /// <summary>
        /// Does nothing when no office has this OfficeK, and in that case also skips the
        /// translation cleanup.
        /// </summary>
        public async Task DeleteOffice(PoliticalOfficeModel entityToDelete)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var objToDelete = await context.OfficeTs.SingleOrDefaultAsync(o => o.OfficeK == entityToDelete.OfficeK);
                if (objToDelete != null)
                    {
                    context.OfficeTs.Remove(objToDelete);
                    await context.SaveChangesAsync();
                    // Translation rows are not removed with the office row; this raw DELETE
                    // removes them by the Office table type and the office key, and runs right
                    // away after the office delete has been saved.
                    string deleteSqlString = "DELETE TranslationDataT WHERE TranslatableTableK={0} and ObjectIntK={1}";
                    await context.Database.ExecuteSqlRawAsync(deleteSqlString, (int)DbEnums.TranslatableTable.Office, entityToDelete.OfficeK);
                    }
                }
            }
        #endregion Political Office Utilities

        #region Race Services
        /// <summary>
        /// Filter-and-include reader for RaceT, built the same way as the election and office
        /// overloads.
        /// </summary>
        public async Task<IEnumerable<RaceModel>> GetAsync(List<System.Linq.Expressions.Expression<Func<RaceT, bool>>> filterList = null, string includeProperties = "")
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var query = context.RaceTs.AsQueryable();
                if (filterList != null && filterList.Count > 0)
                    {
                    foreach (var filter in filterList)
                        {
                        query = query.Where(filter);
                        }
                    }
                if (!string.IsNullOrEmpty(includeProperties))
                    {
                    foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                        query = query.Include(includeProperty);
                        }
                    }

                var dbObj = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<RaceT>, IEnumerable<RaceModel>>(dbObj);
                }
            }

        public async Task InsertRace(RaceModel entityToInsert) => await UpsertAsync(entityToInsert);

        public async Task UpdateRace(RaceModel entityToUpdate) => await UpsertAsync(entityToUpdate);

        /// <summary>
        /// Same insert-then-recurse pattern as the other upserts, keyed by RaceK, with one
        /// translation data object per race language.
        /// </summary>
        public async Task UpsertAsync(RaceModel entityToUpsert)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var objToUpsert = await context.RaceTs.SingleOrDefaultAsync(x => x.RaceK == entityToUpsert.RaceK);
                if (objToUpsert == null)
                    {
                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;
                    objToUpsert = _mapper.Map<RaceModel, RaceT>(entityToUpsert);
                    context.RaceTs.Add(objToUpsert);
                    await context.SaveChangesAsync();
                    entityToUpsert.RaceK = objToUpsert.RaceK;
                    entityToUpsert.Languages = saveLanguages;
                    // Languages must be non-null here, or the loop throws after the bare race row
                    // is saved.
                    foreach (var language in entityToUpsert.Languages)
                        {
                        language.RaceK = objToUpsert.RaceK;
                        language.TranslationRaceAlertData.ObjectIntK = objToUpsert.RaceK;
                        }
                    // The recursive call finds the saved race and goes down the update branch to
                    // write the language rows.
                    await UpsertAsync(entityToUpsert);
                    return;
                    }
                else
                    {
                    try
                        {
                        _mapper.Map<RaceModel, RaceT>(entityToUpsert, objToUpsert);
                        context.RaceTs.Update(objToUpsert);
                        if (context.Entry(objToUpsert).State != Microsoft.EntityFrameworkCore.EntityState.Unchanged)
                            {
                            await context.SaveChangesAsync();
                            foreach (var language in entityToUpsert.Languages)
                                {
                                // The generated keys of each RaceL row are copied back to the
                                // matching model language by CultureInfoK; First throws if a
                                // culture is missing.
                                var lang = objToUpsert.RaceLs.First(x => x.CultureInfoK == language.CultureInfoK);
                                language.RaceTranslationK = lang.RaceTranslationK;
                                language.TranslationRaceAlertData.TranslationDataK = lang.TranslationDataT.TranslationDataK;
                                }
                            }
                        }
                    catch (Exception ex)
                        {
                        await StaticLog.LogException(ex);
                        throw;
                        }
                    }
                }
            }

        /// <summary>
        /// Clears candidate references to the race, saves, then removes the race and finally its
        /// translation rows; if no race has this RaceK nothing is changed.
        /// </summary>
        public async Task DeleteRace(RaceModel entityToDelete)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var objToDelete = await context.RaceTs.SingleOrDefaultAsync(o => o.RaceK == entityToDelete.RaceK);
                if (objToDelete != null)
                    {
                    // set all candidates to NULL first
                    var primaryRaceCandidates = await context.PersTs.Where(c => c.RaceK == entityToDelete.RaceK).ToArrayAsync();
                    foreach (var c in primaryRaceCandidates)
                        {
                        c.RaceK = null;    // Must set this first so that the db constraint with races is satisfied
                        }
                    var secondaryRaceCandidates = await context.PersTs.Where(c => c.RaceSecK == entityToDelete.RaceK).ToArrayAsync();
                    foreach (var c in secondaryRaceCandidates)
                        {
                        c.RaceSecK = null;    // Must set this first so that the db constraint with races is satisfied
                        }
                    // This save commits the cleared candidate references on its own, before the
                    // race itself is removed in a second save.
                    await context.SaveChangesAsync();

                    context.RaceTs.Remove(objToDelete);
                    await context.SaveChangesAsync();

                    string deleteSqlString = "DELETE TranslationDataT WHERE TranslatableTableK={0} and ObjectIntK={1}";
                    // Removes the race's translation rows by the Race table type and RaceK, after
                    // the race delete has been saved.
                    await context.Database.ExecuteSqlRawAsync(deleteSqlString, (int)DbEnums.TranslatableTable.Race, entityToDelete.RaceK);
                    }
                }
            }

        /// <summary>
        /// A null office returns an empty list; otherwise races come back ordered by District and
        /// then Place, with translations and panel loaded.
        /// </summary>
        public async Task<IEnumerable<RaceModel>> GetRacesForOfficeAsync(PoliticalOfficeModel office)
            {
            if (office == null)
                return Enumerable.Empty<RaceModel>().ToList();

            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                var x = await vgContext.RaceTs
                     .Include(x => x.RaceLs)
                     .ThenInclude(x => x.TranslationDataT)
                     .Include(x => x.PanelKNavigation)
                     .Where(r => r.OfficeK == office.OfficeK)
                     .OrderBy(r => r.District)
                     .ThenBy(r => r.Place)
                     .ToListAsync();
                return _mapper.Map<List<RaceT>, IEnumerable<RaceModel>>(x);
                }
            }

        /// <summary>
        /// Counts candidates per race for one office, using only candidates whose type is None or
        /// unset and whose active type is Active or unset, and whose primary race belongs to the
        /// office and election.
        /// </summary>
        public async Task<IEnumerable<RaceWithCountModel>> GetContestedRacesForOfficeAsync(ElectionModel election, PoliticalOfficeModel office)
            {
            List<RaceWithCountModel> response;
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var data = await context.PersTs
                    .Include(x => x.RaceKNavigation)
                    .Include(x => x.RaceSecKNavigation)
                    .Where(x => (x.CandidateTypeK == (int)DbEnums.CandidateType.None || x.CandidateTypeK == null) &&
                         (x.PersActiveTypeK == (int)DbEnums.PersActiveType.Active || x.PersActiveTypeK == null) &&
                         x.RaceKNavigation.OfficeKNavigation.ElecK == election.ElecK &&
                         x.RaceKNavigation.OfficeK == office.OfficeK)
                    .ToListAsync();
                // Collects the distinct primary and secondary races of those candidates, then
                // joins them back to the candidates on the primary RaceK, so a race appears once
                // for each candidate whose primary race it is, and a race used only as a secondary
                // race drops out.
                response = data.Select(p => new { p.RaceKNavigation, p.RaceSecKNavigation })
                    .SelectMany(p => new[] { p.RaceKNavigation, p.RaceSecKNavigation })
                    .Where(x => x != null)
                    .Distinct()
                    .ToList()
                    .Join(data, r => r.RaceK, p => p.RaceK, (r, p) => new RaceWithCountModel() { Race = _mapper.Map<RaceModel>(r), CandidateCount = p.RaceKNavigation.PersTRaceKNavigations.Count + (p.RaceSecKNavigation?.PersTRaceKNavigations.Count ?? 0) })
                    .ToList();
                return response;
                }
            }

        /// <summary>
        /// The election's candidates picked as in GetContestedRacesForOfficeAsync, one row per
        /// candidate with the primary race, so a race repeats once per candidate in it and each
        /// row counts one candidate. An officeK of 0 takes every office of the election.
        /// </summary>
        internal IEnumerable<RaceWithCountModel> ContestedRaces(VGContext context, ElectionModel election, int officeK = 0)
            {
            // Uses the caller's context and loads synchronously; AsNoTracking keeps these rows
            // from being attached to that context, which GetOfficesAndPanelsAsync keeps using for
            // later offices.
            var data = context.PersTs
                .Include(x => x.RaceKNavigation)
                .Where(x => (x.CandidateTypeK == (int)DbEnums.CandidateType.None || x.CandidateTypeK == null) &&
                     (x.PersActiveTypeK == (int)DbEnums.PersActiveType.Active || x.PersActiveTypeK == null) &&
                     x.RaceKNavigation.OfficeKNavigation.ElecK == election.ElecK &&
                     (officeK == 0 || x.RaceKNavigation.OfficeK == officeK))
                .AsNoTracking()
                .ToList();
            // The Select is deferred, so races are mapped only when the caller enumerates the
            // result, while the context is still open.
            return data.Select(p => new RaceWithCountModel() { RaceK = p.RaceKNavigation.RaceK, Race = _mapper.Map<RaceT, RaceModel>(p.RaceKNavigation), CandidateCount = 1 });
            }

        /// <summary>
        /// A null race returns an empty list; candidates whose primary or secondary race is this
        /// race are loaded, ordered by LastFirst, and those marked IsRunningMate after mapping are
        /// left out.
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetCandidatesForRaceAsync(RaceModel race)
            {
            if (race == null)
                return Enumerable.Empty<PersonModel>().ToList();
            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                var data = await vgContext.PersTs
                    .Include(x => x.EmailToUseTypeKNavigation)
                    .Include(x => x.CandidateTypeKNavigation)
                    .Include(x => x.GradeFinalKNavigation)
                    .Include(x => x.PersActiveTypeKNavigation)
                    .Include(x => x.PersRecordTypeKNavigation)
                    .Include(x => x.RunningMateCanKNavigation)
                    .Where(c => c.RaceK == race.RaceK || c.RaceSecK == race.RaceK)
                    .OrderBy(c => c.LastFirst)
                    .ToListAsync();
                IEnumerable<PersonModel> returnList = _mapper.Map<List<PersT>, IEnumerable<PersonModel>>(data);
                List<PersonModel> runningMateList = new List<PersonModel>();
                foreach (var can in returnList)
                    {
                    if (can.IsRunningMate)
                        {
                        runningMateList.Add(can);
                        }
                    }
                // Except removes the running mates gathered above from the mapped list, which is
                // then materialized.
                returnList = returnList.Except(runningMateList).ToList();
                return returnList;
                }
            }

        /// <summary>
        /// Returns every candidate whose primary or secondary race belongs to the office, ordered
        /// by LastFirst; running mates are included here.
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetCandidatesForOfficeAsync(PoliticalOfficeModel office)
            {
            if (office == null)
                return Enumerable.Empty<PersonModel>().ToList();
            using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
                {
                var data = await vgContext.PersTs
                    .Include(x => x.EmailToUseTypeKNavigation)
                    .Include(x => x.CandidateTypeKNavigation)
                    .Include(x => x.GradeFinalKNavigation)
                    .Include(x => x.PersActiveTypeKNavigation)
                    .Include(x => x.PersRecordTypeKNavigation)
                    .Include(x => x.RunningMateCanKNavigation)
                    .Where(c => c.RaceKNavigation.OfficeK == office.OfficeK || c.RaceSecKNavigation.OfficeK == office.OfficeK)
                    .OrderBy(c => c.LastFirst)
                    .ToListAsync();
                return _mapper.Map<List<PersT>, IEnumerable<PersonModel>>(data);
                }
            }

        /// <summary>
        /// Sets PanelK to null on every race of the office through tracked entities, which one save
        /// then writes; a null office throws before any query runs.
        /// </summary>
        public async Task UnassignRacesForOffice(PoliticalOfficeModel office)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                await context.RaceTs.Where(r => r.OfficeK == office.OfficeK)
                    .ForEachAsync(x => x.PanelK = null);
                await context.SaveChangesAsync();
                }
            }
        #endregion Race Services

        #region Panel utilities
        /// <summary>
        /// Builds one row per office of the election whose DisplayJudicialRating is false, in
        /// OfficeLevelK and OfficeSeqK order, with the count of contested races and of those that
        /// have a panel.
        /// </summary>
        public async Task<IEnumerable<PanelAssignedOfficeModel>> GetOfficesAndPanelsAsync(ElectionModel election)
            {
            List<PanelAssignedOfficeModel> returnList = new List<PanelAssignedOfficeModel>();
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                var officesInList = await context.OfficeTs
                    .OrderBy(o => o.OfficeLevelK)
                    .ThenBy(o => o.OfficeSeqK)
                    .Where(o => o.ElecK == election.ElecK && o.DisplayJudicialRating == false)
                    .ToListAsync();
                foreach (var office in officesInList)
                    {
                    var po = _mapper.Map<OfficeT, PoliticalOfficeModel>(office);
                    // ContestedRaces yields one row per candidate, so DistinctBy on RaceK keeps
                    // one row per race; for races A with three candidates and B with one, the list
                    // has two entries and raceCount is 2.
                    var raceList = ContestedRaces(context, election, office.OfficeK).DistinctBy(x => x.RaceK).ToList();
                    int raceCount = raceList.Count();
                    // A race counts as assigned when its panel key is set and non-zero; each race
                    // is counted once, however many candidates it has.
                    int panelCount = raceList.Where(x => x.Race.PanelK.GetValueOrDefault() != 0).Count();
                    // With race A on panel 5 and race B without a panel, this row has RaceCount 2
                    // and PanelCount 1.
                    PanelAssignedOfficeModel p = new PanelAssignedOfficeModel() { Office = po, RaceCount = raceCount, PanelCount = panelCount };
                    returnList.Add(p);
                    }
                }
            return returnList;
            }
        #endregion Panel utilities

        #region Member functions
        /// <summary>
        /// Loads one election with its type, publishing party, state and languages, each language
        /// with its three translation navigations; SingleOrDefault gives null when no row has this
        /// key.
        /// </summary>
        private static ElecT GetElecTByID(int id)
            {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                return context.ElecTs.Where(p => p.ElecK == id)
                     .Include(p => p.ElecTypeKNavigation)
                     .Include(p => p.PublishPartyKNavigation)
                     .Include(p => p.StateKNavigation)
                     .Include(p => p.ElecLs)
                     .ThenInclude(x => x.TranslationDataT)
                     .Include(p => p.ElecLs)
                     .ThenInclude(x => x.TranslationDataT1)
                     .Include(p => p.ElecLs)
                     .ThenInclude(x => x.TranslationDataTNavigation)
                     .AsNoTracking()
                     .SingleOrDefault();
                }
            }
        #endregion Member functions
        }
    }
