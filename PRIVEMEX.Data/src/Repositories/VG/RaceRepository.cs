/*
 * Reads and writes race rows through VGContext, turning RaceT entities into RaceModel objects with
 * the injected AutoMapper instance. Each method opens its own short-lived context and disposes it
 * on return, so no entity or change tracking is shared between calls. The list queries read
 * without tracking. The lookups by office, panel and election log any exception and return an
 * empty list, while GetAsync, GetByID and Update let exceptions propagate. Insert hands the model
 * to the election repository, and Update loads the tracked row, copies the model onto it and
 * saves.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG;

public interface IRaceRepository
{
    Task<IEnumerable<RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filterList = null, string includeProperties = "");
    RaceModel GetByID(int raceK, bool includeOffice = false, bool includePanel = false);
    Task<List<RaceModel>> GetRacesByOffice(int officeK);
    Task<List<RaceModel>> GetRacesByPanel(int panelK);
    Task<List<RaceModel>> GetRacesByElection(int elecK, bool includeCandidateCount = false);
    Task Insert(RaceModel entityToInsert);
    Task Update(RaceModel entityToUpdate);
}

public partial class RaceRepository : IRaceRepository
{
    /// <summary>
    /// Also passed to the ElectionRepository that Insert creates, so both map with the same
    /// configuration.
    /// </summary>
    internal readonly IMapper _mapper;

    public RaceRepository(IMapper mapper)
    {
        _mapper = mapper;
    }

    public async Task<IEnumerable<RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filterList, string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<Db.Context.VGContext>(300);

        #region LINQ Expression

        IQueryable<RaceT> races = context.RaceTs;

        // Each filter adds another Where, so every condition must hold; a null or empty list
        // returns all races.
        if (filterList is not null && filterList.Count > 0)
        {
            foreach (var filter in filterList)
            {
                races = races.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            // includeProperties is a comma-separated list of navigation paths, e.g.
            // "OfficeKNavigation,PanelKNavigation" gives two Include calls; empty pieces such as
            // those from ",," are dropped, but surrounding spaces are kept as given.
            foreach (var includeProperty in includeProperties.Split
                (new List<char> { ',' }.ToArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                races = races.Include(includeProperty);
            }
        }

        // The query runs here, while the context is still open; no tracking is kept because the
        // context is disposed on return.
        var results = await races.AsNoTracking().ToListAsync();

        #endregion

        return _mapper.Map<List<RaceT>, IEnumerable<RaceModel>>(results);
    }

    public RaceModel GetByID(int raceK, bool includeOffice = false, bool includePanel = false)
    {
        // Null when no race has this key, and SingleOrDefault throws if more than one row matches.
        var objResult = GetRaceTByID(raceK, includeOffice, includePanel);
        return _mapper.Map<RaceT, RaceModel>(objResult);
    }

    public async Task<List<RaceModel>> GetRacesByOffice(int officeK)
    {
        using var vgContext = DbContextFactory.NewContext<Db.Context.VGContext>(300);
        try
        {
            var results = await vgContext.RaceTs.Where(r => r.OfficeK == officeK)
                .OrderBy(r => r.District)
                .ThenBy(r => r.Place)
                .ThenBy(r => r.Text)
                .AsNoTracking().ToListAsync();
            return _mapper.Map<List<RaceT>, List<RaceModel>>(results);
        }
        catch (Exception ex)
        {
            // The failure is logged and becomes the empty list below, so callers see the same
            // result for an error as for an office with no races.
            await StaticLog.LogException(ex);
        }
        return Enumerable.Empty<RaceModel>().ToList();
    }

    public async Task<List<RaceModel>> GetRacesByPanel(int panelK)
    {
        // Zero or negative keys return an empty list without opening a context.
        if (panelK > 0)
        {
            using var vgContext = DbContextFactory.NewContext<Db.Context.VGContext>(300);

            try
            {
                #region Get Races

                // The inner join to OfficeTs lets races be ordered by office level, type and
                // sequence before their own district, place and text; a race whose OfficeK has no
                // office row drops out.
                var results = await vgContext.RaceTs.Where(r => r.PanelK == panelK)
                    .Distinct()
                    .Join(vgContext.OfficeTs, r => r.OfficeK, o => o.OfficeK, (r, o) => new { r, o })
                    .OrderBy(h => h.o.OfficeLevelK)
                    .ThenBy(h => h.o.OfficeTypeK)
                    .ThenBy(h => h.o.OfficeSeqK)
                    .ThenBy(h => h.r.District)
                    .ThenBy(h => h.r.Place)
                    .ThenBy(h => h.r.Text)
                    .Select(h => h.r)
                    .AsNoTracking().ToListAsync();

                #endregion

                return _mapper.Map<List<RaceT>, List<RaceModel>>(results);
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
            }
        }

        return Enumerable.Empty<RaceModel>().ToList();
    }

    public async Task<List<RaceModel>> GetRacesByElection(int elecK, bool includeCandidateCount = false)
    {
        using var vgContext = DbContextFactory.NewContext<Db.Context.VGContext>(300);

        try
        {
            #region Get Races

            // Keyed by RaceK so candidate counts can be attached by key; a duplicate key makes
            // ToDictionaryAsync throw, which the catch turns into an empty list.
            var results = await vgContext.RaceTs.Where(r => r.OfficeKNavigation.ElecK == elecK)
                .Join(vgContext.OfficeTs, r => r.OfficeK, o => o.OfficeK, (r, o) => new { r, o })
                .OrderBy(h => h.o.OfficeLevelK)
                .ThenBy(h => h.o.OfficeTypeK)
                .ThenBy(h => h.o.OfficeSeqK)
                .ThenBy(h => h.r.District)
                .ThenBy(h => h.r.Place)
                .ThenBy(h => h.r.Text)
                .Select(h => h.r)
                .AsNoTracking().ToDictionaryAsync(i => i.RaceK);

            if (includeCandidateCount)
            {
                var raceKArray = results.Keys.ToArray();
                // One grouped query counts candidates per race, e.g. three PersT rows with RaceK 7
                // give RaceK 7 with CandidateCount 3; races without candidates get no entry and
                // keep their loaded CandidateCount.
                var candidateCounts = await vgContext.PersTs.Where(c => raceKArray.Contains(c.RaceK.Value))
                    .GroupBy(c => c.RaceK.Value)
                    .Select(g => new { RaceK = g.Key, CandidateCount = g.Count() })
                    .ToListAsync();
                foreach (var candidateCount in candidateCounts)
                {
                    if (!results.ContainsKey(candidateCount.RaceK))
                    {
                        continue;
                    }

                    var raceResult = results[candidateCount.RaceK];
                    if (raceResult is not null)
                    {
                        // The count is set on the untracked entity before mapping, so the mapper
                        // sees it and nothing is saved.
                        raceResult.CandidateCount = candidateCount.CandidateCount;
                    }
                }
            }

            #endregion

            return _mapper.Map<List<RaceT>, List<RaceModel>>(results.Select(
                kvp => kvp.Value).ToList());
        }
        catch (Exception ex)
        {
            await StaticLog.LogException(ex);
        }

        return Enumerable.Empty<RaceModel>().ToList();
    }

    public async Task Insert(RaceModel entityToInsert)
    {
        // The race is stored bare first and its languages then carry the new RaceK, which is
        // copied back so the caller's model carries it too.
        await new ElectionRepository(_mapper).UpsertAsync(entityToInsert);
    }

    public async Task Update(RaceModel entityToUpdate)
    {
        using var context = DbContextFactory.NewContext<Db.Context.VGContext>(300);

        // FindAsync returns a tracked entity, so the values the mapper copies onto it become the
        // changes SaveChangesAsync writes; an unknown RaceK does nothing and raises no error.
        var existingObject = await context.RaceTs.FindAsync(entityToUpdate.RaceK);
        if (existingObject is not null)
        {
            _mapper.Map(entityToUpdate, existingObject);
            await context.SaveChangesAsync();
        }
    }

    private static RaceT? GetRaceTByID(int raceK, bool includeOffice = false, bool includePanel = false)
    {
        using var context = DbContextFactory.NewContext<Db.Context.VGContext>(300);

        #region LINQ Expression

        IQueryable<RaceT> races = context.RaceTs.Where(r => r.RaceK == raceK);

        if (includeOffice)
        {
            // Loads the race's office and, through that office, its election.
            races = races.Include(r => r.OfficeKNavigation).ThenInclude(o => o.ElecKNavigation);
        }

        if (includePanel)
        {
            races = races.Include(r => r.PanelKNavigation);
        }

        var result = races.AsNoTracking().SingleOrDefault();

        #endregion

        return result;
    }
}
