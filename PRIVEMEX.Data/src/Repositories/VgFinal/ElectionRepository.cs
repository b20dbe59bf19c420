/*
 * Reads and writes election rows through a new VgFinalContext opened and disposed inside each
 * method, and maps entities to models and records with AutoMapper. Most queries follow one
 * pattern: start from a DbSet, stack each filter as a Where so filters are combined with AND, add
 * Include paths from a comma-separated string, load the rows and map them. Preview and published
 * elections share the ElecF table and differ only by key: preview keys are above
 * ElectionModel.ElecK_OffsetForPreview and published keys are below it. Publishing subtracts that
 * offset to find the public key. Several readers log failures to StaticLog and return an empty
 * list instead of throwing.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using EFCore.BulkExtensions;
using HtmlAgilityPack;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Records;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Services;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using PRIVEMEX.Data.Libs;
using Race = PRIVEMEX.Data.Db.VgFinal.RaceF;
using ElecL = PRIVEMEX.Data.Db.VgFinal.ElecL;
using RaceL = PRIVEMEX.Data.Db.VgFinal.RaceL;
using ElecT = PRIVEMEX.Data.Db.VgFinal.ElecF;
using RaceCandidateV = PRIVEMEX.Data.Db.VgFinal.RaceCandidateV;
using System.Collections;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Models.VG;
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using StackExchange.Redis;

namespace PRIVEMEX.Data.Repositories.VgFinal {
    using ElectionModel = PRIVEMEX.Data.Models.VgFinal.ElectionModel;

  /// <summary>
  /// Holds only the mapper and logger, so instances carry no per-request state. Entities loaded by
  /// one method are not tracked by the context another method opens.
  /// </summary>
  public class ElectionRepository : IElectionRepository {
    readonly IMapper _mapper;
    private readonly ILogger<ElectionRepository> _logger;

    public ElectionRepository(IMapper mapper, ILogger<ElectionRepository> logger) {
      _mapper = mapper;
      _logger = logger;
    }

    /// <summary>
    /// Runs GetAsync on a thread-pool thread and blocks until it completes. It returns exactly what
    /// GetAsync returns, including the empty list produced on failure.
    /// </summary>
    public IEnumerable<ElectionModel> Get(List<Expression<Func<ElecF, bool>>> filterList = null, string includeProperties = "") {
      return Task.Run(async () => {
        return await GetAsync(filterList, includeProperties);
      }).GetAwaiter().GetResult();
    }

    /// <summary>
    /// A null or empty filter list returns every ElecF row. Include paths are split on commas with
    /// empty entries dropped, so "RaceFs,,ElecLs" adds two includes. Any exception, including an
    /// unknown include path, is logged and becomes an empty list, so callers cannot tell a failure
    /// from no matches.
    /// </summary>
    public async Task<IEnumerable<ElectionModel>> GetAsync( List<Expression<Func<ElecF, bool>>> filterList = null, string includeProperties = "") {
      try {
        using (var context = DbContextFactory.NewContext<VgFinalContext>()) {

          IQueryable<ElecF> query = context.ElecFs;

          if (filterList != null && filterList.Count > 0) {
            foreach (Expression<Func<ElecF, bool>> filter in filterList) {
              query = query.Where(filter);
            }
          }

          if (!string.IsNullOrEmpty(includeProperties)) {
            foreach (var includeProperty in includeProperties.Split
                                            (new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
              query = query.Include(includeProperty);
            }
          }

          var elections = await query.ToListAsync();
          return _mapper.Map<List<ElecF>, IEnumerable<ElectionModel>>(elections);
        }
      } catch (Exception ex) {
        await StaticLog.LogException(ex);
      }

      return new List<ElectionModel>();
    }

    /// <summary>
    /// Loads the filtered elections twice with different include graphs, one for races and
    /// languages and one for ballot measures, and merges the two by ElecK. The inner catch blocks
    /// log and rethrow. The outer catch then logs again and returns an empty list, so one failure
    /// produces two log entries.
    /// </summary>
    public async Task<IEnumerable<VgFinalElectionRecord>> GetElectionRecordsAsync(List<Expression<Func<ElecF, bool>>> filterList = null) {
      try {
        using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
          var includeProperties1 = "RaceFs.OfficeTypeKNavigation,RaceFs.RaceLs,ElecLs";
          IQueryable<ElecF> query = context.ElecFs;

          if (filterList != null && filterList.Count > 0) {
            foreach (Expression<Func<ElecF, bool>> filter in filterList) {
              query = query.Where(filter);
            }
          }

          foreach (var includeProperty in includeProperties1.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
            query = query.Include(includeProperty);
          }

			// Both result lists start empty so they stay assigned even though a failed load
			// rethrows.
			var electionsWithRaceFs = new List<ElecF>();

			try
			{
				electionsWithRaceFs = await query.ToListAsync();
			}
			catch (Exception exception)
			{
				await StaticLog.LogException(exception);
				throw;
			}

              // The second query repeats the same filters so both lists cover the same elections,
              // each with a different part of the graph loaded.
              var includeProperties2 = "BallotMeasureFs.BallotMeasureLs,BallotMeasureFs.OfficeTypeKNavigation,BallotMeasureFs.BallotMeasureEndorserFs,BallotMeasureFs.BallotMeasureNoteFs.BallotMeasureNoteLs";
         
              IQueryable<ElecF> query2 = context.ElecFs;

              if (filterList != null && filterList.Count > 0) {
                foreach (Expression<Func<ElecF, bool>> filter in filterList) {
                  query2 = query2.Where(filter);
                }
              }

              foreach (var includeProperty in includeProperties2.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)) {
                query2 = query2.Include(includeProperty);
              }

			var electionsWithBallotMeasureFs = new List<ElecF>();

			try
			{
				electionsWithBallotMeasureFs = await query2.ToListAsync();
			}
			catch (Exception exception)
			{
				await StaticLog.LogException(exception);
				throw;
			}

			var electionFs = new List<ElecF>();

              // Each race-loaded election takes BallotMeasureFs from the first ballot-loaded
              // election with the same ElecK. For example, if the race query returns keys 1 and 2
              // and the ballot query returns 2 and 3, election 2 gets the ballot measures from the
              // second query. Election 1 keeps whatever the first query loaded, which did not
              // include ballot measures. Election 3 is added by the next loop.
              foreach (ElecF electionF in electionsWithRaceFs) {
                if (electionsWithBallotMeasureFs.Any(x => x.ElecK == electionF.ElecK)) {
                  electionF.BallotMeasureFs = electionsWithBallotMeasureFs
                                           .Where(x => x.ElecK == electionF.ElecK)
                                           .First().BallotMeasureFs;

                  _logger.LogDebug("DB:Ballot Measure Count: {BallotMeasureCount}", electionF.BallotMeasureFs.Count());
                }

                electionFs.Add(electionF);
            _logger.LogDebug("DB:Election Added. ElecK:{ElecK}", electionF.ElecK);
          }

              // Adds elections that only the ballot query returned. These carry ballot data but
              // none of the race or language includes.
              foreach (ElecF electionF in electionsWithBallotMeasureFs) {
                if (!electionsWithRaceFs.Any(x => x.ElecK == electionF.ElecK)) {
                  electionFs.Add(electionF);
                }
              }

              
              // Distinct uses ElecF's own equality. Because the loop above only adds keys missing
              // from the first list, this removes only entries that compare equal.
              electionFs = electionFs.Distinct().ToList();

			  
				var response = new List<VgFinalElectionRecord>();
				try
				{
					// A mapping failure is logged here, then logged again by the outer catch, and
					// the caller receives an empty list.
					response = _mapper.Map<List<ElecF>, List<VgFinalElectionRecord>>(electionFs);
				}
				catch (Exception exception)
				{
					await StaticLog.LogException(exception);
					throw;
				}

            

              return response;
            }
      } catch (Exception ex) {
        await StaticLog.LogException(ex);
      }
  
      return new List<VgFinalElectionRecord>();
    }
    
    /// <summary>
    /// Loads elections with no includes for the link records. This method has no outer catch, so a
    /// query failure is logged and then propagates to the caller instead of becoming an empty list.
    /// </summary>
    public async Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinksAsync(List<Expression<Func<ElecF, bool>>> filterList = null) {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        IQueryable<ElecF> query = context.ElecFs;

        if (filterList != null && filterList.Count > 0) {
          foreach (Expression<Func<ElecF, bool>> filter in filterList) {
            query = query.Where(filter);
          }
        }

        var response = new List<ElecF>();
        try
        {
          response = await query.ToListAsync();
        }
        catch (Exception exception)
        {
          await StaticLog.LogException(exception);
          throw;
        }

        var records = new List<ElectionLinkRecord>();
        records = _mapper.Map<List<ElecF>, List<ElectionLinkRecord>>(response);

        return records;
      }
    }

    /// <summary>
    /// ProjectTo builds the record shape in the SQL select, so no entities are tracked. Running
    /// mates are then folded into their primary candidate. For example, if candidate 10 is primary
    /// with RunningMateCanK 11 and candidate 11 is also loaded, candidate 10 gets RunningMate set
    /// to 11 and 11 is removed from the returned list. A running-mate key that is not among the
    /// loaded rows leaves RunningMate unset.
    /// </summary>
    public async Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidatesAsync(List<Expression<Func<RaceCandidateV, bool>>> filterList) {
      try {
        await using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
          IQueryable<RaceCandidateV> query = context.RaceCandidateVs;

          if (filterList != null && filterList.Count > 0) {
            foreach (Expression<Func<RaceCandidateV, bool>> filter in filterList) {
              query = query.Where(filter);
            }
          }

          List<VgFinalRaceCandidateRecord> candidates = await query.ProjectTo<VgFinalRaceCandidateRecord>(_mapper.ConfigurationProvider).ToListAsync();
          // With no candidates, the empty list is returned before any lookups run.
          if (!candidates.Select(c => c.CanK).ToList().Any())
            return candidates;

          // Only primary candidates with a running-mate key above zero contribute keys. A null key
          // reads as zero, so it is skipped.
          List<int> runningMateKeys = candidates.Where(c => c.IsPrimaryCandidate && c.RunningMateCanK.GetValueOrDefault() > 0).Select(c => c.RunningMateCanK!.Value).Distinct().ToList();
          // ToDictionary throws if two loaded records share a CanK that is also a running-mate
          // key. The outer catch then turns the whole call into an empty list.
          Dictionary<int, VgFinalRaceCandidateRecord> runningMates = candidates.Where(c => runningMateKeys.Contains(c.CanK)).ToDictionary(c => c.CanK);

          List<VgFinalRaceCandidateRecord> candidatesToRemove = new();

          foreach (VgFinalRaceCandidateRecord candidate in candidates) {
            // The link query runs once per candidate, each on its own context, so N candidates
            // cost N extra round trips. The filter captures the loop variable, so each query uses
            // that candidate's ElecK, RaceK and CanK.
            Expression<Func<CanUrlTypeFR, bool>> ufilter = x => x.ElecK == candidate.ElecK && x.RaceK == candidate.RaceK && x.CanK == candidate.CanK;
            String urlincludeProperty = "UrlTypeKNavigation";


            candidate.Links = (await GetCanUrlTypeAsync(ufilter, urlincludeProperty)).ToList();

            // A null GradeK makes .Value throw. The catch below then returns an empty list for the
            // whole call, not just for this candidate.
            candidate.Grade = LookupStatic.GetGrade(candidate.GradeK!.Value);
            candidate.WinnerStatus = LookupStatic.GetWinnerStatus(candidate.WinnerStatusCode);
            candidate.PoliticalParty = LookupStatic.GetPoliticalParty(candidate.PartyK);
            if (candidate.IsPrimaryCandidate) {
              if (candidate.RunningMateCanK.GetValueOrDefault() > 0) {
                if (runningMates.TryGetValue(candidate.RunningMateCanK!.Value, out VgFinalRaceCandidateRecord runningMate)) {
                  candidate.RunningMate = runningMate;
                  candidatesToRemove.Add(runningMate);
                }
              }
            }
          }

          // Running mates are removed after the loop so the dictionary lookups above still find
          // them while iterating. Except also returns only distinct elements by the record type's
          // equality, which collapses any duplicates that compare equal.
          candidates = candidates.Except(candidatesToRemove).ToList();

          return candidates;
        }
      } catch (Exception ex) {
        await StaticLog.LogException(ex);
        return new List<VgFinalRaceCandidateRecord>();
      }
    }
  
    /// <summary>
    /// Used only for read-only link lists, so rows are loaded with AsNoTracking and then mapped.
    /// </summary>
    private async Task<IEnumerable<CandidateUrlTypeLinkModel>> GetCanUrlTypeAsync(Expression<Func<CanUrlTypeFR, bool>> filter = null,
                                                         String includeProperties = "") {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        IQueryable<CanUrlTypeFR> query = context.CanUrlTypeFRs;

        if (filter != null) {
          query = query.Where(filter);
        }

        if (!string.IsNullOrEmpty(includeProperties)) {
          foreach (var includeProperty in includeProperties.Split
                                          (new[] {','}, StringSplitOptions.RemoveEmptyEntries)) {
            query = query.Include(includeProperty);
          }
        }

        List<CanUrlTypeFR> result = await query.AsNoTracking().ToListAsync();
      
        return _mapper.Map<List<CanUrlTypeFR>, IEnumerable<CandidateUrlTypeLinkModel>>(result);
      }
    }

    /// <summary>
    /// Preview elections have keys strictly above the offset. The Any publish type skips the
    /// publish-type filter, and an empty include string loads the rows without navigations.
    /// </summary>
    public async Task<List<ElectionModel>> GetPreviewElections(int elecPublishTypeK) {

      var filterList = new List<Expression<Func<ElecF, bool>>>();
      filterList.Add(x => x.ElecK > ElectionModel.ElecK_OffsetForPreview);

      if (elecPublishTypeK != (int)DbEnums.ElecPublishType.Any) {
        filterList.Add(x => x.ElecPublishTypeK == elecPublishTypeK);
      }

      String includeProperties = "";

      var electionF = await GetAsync(filterList, includeProperties);
      return electionF.ToList();
    }

    /// <summary>
    /// Published elections have keys strictly below the offset. A key exactly equal to the offset
    /// therefore appears in neither this list nor the preview list.
    /// </summary>
    public async Task<List<ElectionModel>> GetPublishedElections(int elecPublishTypeK) {

      var filterList = new List<Expression<Func<ElecF, bool>>>();
      filterList.Add(x => x.ElecK < ElectionModel.ElecK_OffsetForPreview);

      if (elecPublishTypeK != (int)DbEnums.ElecPublishType.Any) {
        filterList.Add(x => x.ElecPublishTypeK == elecPublishTypeK);
      }

      String includeProperties = "";

      var electionF = await GetAsync(filterList, includeProperties);
      return electionF.ToList();
    }

    /// <summary>
    /// Keeps only elections whose ElecDay is later than local midnight today. An ElecDay of today
    /// at midnight is not included, but a later time today is.
    /// </summary>
    public async Task<IEnumerable<ElectionModel>> GetCurrentElectionsAsync() {

      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        List<ElecF> query = await context.ElecFs.Where(x => x.ElecDay > DateTime.Today).ToListAsync();

        return _mapper.Map<List<ElecF>, IEnumerable<ElectionModel>>(query);
      }
    }

    /// <summary>
    /// GetElecTByID returns null when no row matches and throws if more than one row shares the
    /// key.
    /// </summary>
    public ElectionModel GetByID(System.Int32 id) {

      var electT = GetElecTByID(id);
      return _mapper.Map<ElecF,  ElectionModel>(electT);
    }

    public ElectionModel ToElectionModel(ElecF value) {
      if (value == null) { return null; }
      return _mapper.Map<ElecF, ElectionModel>(value);
    }

    public async Task Insert(ElectionModel entityToInsert) {
      await Upsert(entityToInsert);
    }

    public async Task Update(ElectionModel entityToUpdate) {
      await Upsert(entityToUpdate);
    }

    /// <summary>
    /// Insert and Update both route here, so each one creates the row when ElecK has no match and
    /// overwrites it otherwise. When a row exists, the mapper copies the model onto the loaded
    /// entity, and Update marks it modified.
    /// </summary>
    public async Task Upsert(ElectionModel entityToUpsert) {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {

        ElecT objToUpsert = await context.ElecFs.SingleOrDefaultAsync(p => p.ElecK == entityToUpsert.ElecK);

        if (objToUpsert == null) {
          objToUpsert = _mapper.Map<ElectionModel, ElecT>(entityToUpsert);
          context.ElecFs.Add(objToUpsert);
        } else {
          _mapper.Map(entityToUpsert, objToUpsert);
          context.ElecFs.Update(objToUpsert);
        }

        if (context.Entry(objToUpsert).State != EntityState.Unchanged) {

          // Saving assigns any database-generated keys, which are then copied back onto the
          // caller's model and its languages.
          await context.SaveChangesAsync();

          entityToUpsert.ElecK = objToUpsert.ElecK;

          // Each model language must match exactly one ElecL by case-insensitive CultureInfoK, so
          // "EN-us" matches "en-US". A missing or duplicate match makes Single throw after the
          // save has already committed.
          foreach (var language in entityToUpsert.Languages) {
            var electionLanguage = objToUpsert.ElecLs.Single(x =>
              x.CultureInfoK.ToLower() == language.CultureInfoK
                .ToLower());
            language.ElecLanguageK = electionLanguage.ElecLanguageK;
            language.ElecK = electionLanguage.ElecK;
          }
        }
      }
    }

    /// <summary>
    /// A preview with key offset + 42 publishes to public key 42. The existing public row is looked
    /// up before the preview check runs, but it is only removed once validation passes.
    /// </summary>
    public async Task<ElectionModel> PublishElection(ElectionModel election) {
      
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        int publicElecK = election.ElecK - ElectionModel.ElecK_OffsetForPreview;

        var electionToDelete = context.ElecFs.Find(publicElecK);

        if (election.ElecK < ElectionModel.ElecK_OffsetForPreview) {
          throw new InvalidOperationException("The election is not a preview");
        }

        var preview = context.ElecFs.Find(election.ElecK);
        if (preview == null) {
          throw new InvalidOperationException("The election does not exist to publish");
        }

        // The old published election is removed and saved before the stored procedure runs, in
        // one transaction with it.
        await using var transaction = await context.Database.BeginTransactionAsync();
        if (electionToDelete != null) {
          context.ElecFs.Remove(electionToDelete);
        }

        await context.SaveChangesAsync();

        var sql = string.Empty;
        sql = "EXEC PublishElection {0}";
        // The stored procedure receives the preview key as a parameter. The public row is then
        // read back after commit, and a missing row yields null through ToElectionModel.
        await context.Database.ExecuteSqlRawAsync(sql, election.ElecK);
        await transaction.CommitAsync();
        var publishedElection = context.ElecFs.Find(publicElecK);

        return ToElectionModel(publishedElection);
      }
    }

    /// <summary>
    /// Counts the election's races whose VotingDistrict is blank after trimming and returns true
    /// only when there are none. A null VotingDistrict does not equal "", so those rows are not
    /// counted.
    /// </summary>
    public bool ArePreviewRacesConfiguredProperly(int eleck) {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        var racesToConfigure = context.RaceFs
          .Where(x => x.ElecK == eleck && x.VotingDistrict.Trim() == "")
          .ToList();
        return (racesToConfigure.Count == 0);
      }
    }

    /// <summary>
    /// Loads every preview election of any publish type to test one key. A failed load yields an
    /// empty list, so the result is false.
    /// </summary>
    public async Task<bool> IsElecPreview(int elecK) {
      var elections = await GetPreviewElections((int)DbEnums.ElecPublishType.Any);
      if (elections == null) { return false; }
      var election = elections.Where(e => e.ElecK == elecK).FirstOrDefault();
      return election != null;
    }
    
    /// <summary>
    /// Same approach as IsElecPreview, applied to the published key range.
    /// </summary>
    public async Task<bool> IsElecPublished(int elecK) {
      var elections = await GetPublishedElections((int)DbEnums.ElecPublishType.Any);
      if (elections == null) { return false; }
      var election = elections.Where(e => e.ElecK == elecK).FirstOrDefault();
      return election != null;
    }

    /// <summary>
    /// An unknown ID does nothing. An existing row is removed and saved immediately.
    /// </summary>
    public async Task Delete(int ID) {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        var electionF = context.ElecFs.Find(ID);

        if (electionF != null) {
          context.ElecFs.Remove(electionF);
          await context.SaveChangesAsync();
        }
      }
    }

    /// <summary>
    /// Only keys at or above the offset pass the guard. Deletion itself goes through Delete, so a
    /// missing row is silently ignored.
    /// </summary>
    public async Task DeletePreviewElection(ElectionModel entityToDelete) {
      if (entityToDelete == null) {
        throw new ArgumentNullException("entityToDelete");
      }

      if (entityToDelete.ElecK < ElectionModel.ElecK_OffsetForPreview) {
        throw new InvalidOperationException("The election is not a preview");
      }

      await Delete(entityToDelete.ElecK);
    }

    /// <summary>
    /// Static because it needs no mapper. It opens its own context and returns the entity after
    /// that context is disposed.
    /// </summary>
    private static ElecT GetElecTByID(int id) {
      using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        var electT = context.ElecFs.Where(p => p.ElecK == id).SingleOrDefault();
        return electT;
      }
    }

    public async Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsAsync(Int32 elecK, string cultureInfoK) {
      return await StoredProcedures.GetOfficeLevelsForElection(elecK, cultureInfoK);
    }

    /// <summary>
    /// Pages are 1-based: page 3 with pageSize 6 skips 12 rows and takes 6. The orderBy expression
    /// is compared by its text, which reads "elec =&gt; elec.ElecDay" only when the lambda
    /// parameter is named elec. That case sorts by ElecDay descending, and any other key sorts
    /// descending with ElecDay descending as a tiebreak. With a null orderBy, Skip and Take run on
    /// unordered rows.
    /// </summary>
    public async Task<PagedResults<VgFinalElectionRecord>> GetAsyncPaged<TKey>(List<Expression<Func<ElecF, bool>>> filterList = null,
                                                                              Expression<Func<ElecF, TKey>> orderBy = null,
                                                                              String includeProperties = "",
                                                                              Int32 page = 1,
                                                                              Int32 pageSize = 6,
                                                                              string cultureInfoK = "en-US") {

      await using (var context = DbContextFactory.NewContext<VgFinalContext>()) {
        IQueryable<ElecF> query = context.ElecFs;

        if (filterList != null && filterList.Count > 0) {
          query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
        }

        if (!string.IsNullOrEmpty(includeProperties)) {
          query = includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)
                                   .Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
        }

        if (orderBy != null) {
          if (orderBy.ToString() != "elec => elec.ElecDay")
          {
            query = query.OrderByDescending(orderBy).ThenByDescending(elec => elec.ElecDay);
          }
          else
          {
            query = query.OrderByDescending(elec => elec.ElecDay);
          }
        }

        // Elections with neither races nor ballot measures are excluded from the page. TotalCount
        // uses the same condition, so the two stay consistent.
        List<ElecF> result = await query
                                .Where(e => e.RaceFs.Any() || e.BallotMeasureFs.Any())
                                .Skip((page - 1) * (pageSize))
                                .Take(pageSize)
                                .ToListAsync();

        IEnumerable<VgFinalElectionRecord> response = _mapper.Map<IEnumerable<VgFinalElectionRecord>>(result);
        // Runs one stored-procedure call per election on the page to fill OfficeLevels for the
        // requested culture.
        foreach (VgFinalElectionRecord er in response) {
          er.OfficeLevels = (await GetOfficeLevelsAsync(er.ElecK, cultureInfoK)).ToList();
        }

        // TotalCount runs a separate count query over the filtered, unpaged query, so it reflects
        // every matching election rather than just this page.
        return new PagedResults<VgFinalElectionRecord>() {
          PageSize = pageSize,
          Results = response,
          Page = page,
          TotalCount = query.Count(e => e.RaceFs.Any() || e.BallotMeasureFs.Any())
        };
      }
    }
  }
}
