/*
 * Declares storage for elections, offices and races, mostly async and returning model types. It
 * also declares lookups that connect them: races and candidates from an office or race model,
 * offices from an election, and offices paired with panels. Elections are written through Insert,
 * Update, Delete and CopyElection. Offices and races have named insert, update and delete methods
 * plus UpsertAsync overloads. GetAsync overloads are told apart by their filter's entity type:
 * ElecT, OfficeT or RaceT.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IElectionRepository
    {
        /// <summary>
        /// Get exists only for ElecT. The three GetAsync overloads make GetAsync() and
        /// GetAsync(null) ambiguous, so pass a typed list.
        /// </summary>
        IEnumerable<ElectionModel> Get(List<Expression<Func<ElecT, bool>>> filterList = null,
                                        string includeProperties = "");
        Task<IEnumerable<ElectionModel>> GetAsync(List<Expression<Func<ElecT, bool>>> filterList = null,
                                        string includeProperties = "");

        Task<IEnumerable<ElectionModel>> GetCurrentElectionsAsync();
        Task<IEnumerable<ElectionModel>> GetPresidentialElectionsAsync(string includeProperties = "");
        Task<IEnumerable<RaceModel>> GetRacesForOfficeAsync(PoliticalOfficeModel office);
        /// <summary>
        /// Takes both an election and an office and yields RaceWithCountModel, while
        /// GetRacesForOfficeAsync takes only the office.
        /// </summary>
        Task<IEnumerable<RaceWithCountModel>> GetContestedRacesForOfficeAsync(ElectionModel election, PoliticalOfficeModel office);
        Task<IEnumerable<PersonModel>> GetCandidatesForRaceAsync(RaceModel race);
        Task<IEnumerable<PersonModel>> GetCandidatesForOfficeAsync(PoliticalOfficeModel office);

        ElectionModel GetByID(Int32 id);
        /// <summary>
        /// Two overloads take the state either as a string key or as a USStateModel.
        /// </summary>
        Task<IEnumerable<ElectionModel>> GetElectionsForUSState(string stateK);
        Task<IEnumerable<ElectionModel>> GetElectionsForUSState(USStateModel value);
        /// <summary>
        /// Although they lack the Async suffix, Insert, Update and Delete return Task and must be
        /// awaited.
        /// </summary>
        Task Insert(ElectionModel entityToInsert);
        Task Update(ElectionModel entityToUpdate);
        Task Delete(ElectionModel entityToDelete);

        /// <summary>
        /// setIncumbents defaults to false, and the call yields an ElectionModel.
        /// </summary>
        Task<ElectionModel> CopyElection(ElectionModel entityToCopy, bool setIncumbents = false);
        Task ClearNewFlagIndicators(ElectionModel entity);
        /// <summary>
        /// One of the few synchronous members. Its key parameter is eleck while the next method
        /// uses elecK, which matters for named arguments.
        /// </summary>
        bool AreRacesConfiguredProperly(Int32 eleck);
        Task<bool> IsElecPreviewInProgress(Int32 elecK);
        Task<IEnumerable<PoliticalOfficeModel>> GetAsync(List<Expression<Func<OfficeT, bool>>> filterList = null,
                                                                    string includeProperties = "");
        Task<IEnumerable<PoliticalOfficeModel>> GetOfficesForElectionAsync(ElectionModel election);
        /// <summary>
        /// This overload takes a nullable Int32 key instead of an ElectionModel.
        /// </summary>
        Task<IEnumerable<PoliticalOfficeModel>> GetOfficesForElectionAsync(Int32? eleck);

        /// <summary>
        /// These two overloads differ only in the office level argument: a single Int32 key or a
        /// list of PoliticalOfficeLevelModel. Both also take a contestedRacesOnly flag and a race
        /// list.
        /// </summary>
        Task<IEnumerable<PoliticalOfficeModel>> GetOfficesInRaces(Int32 elecK,
                                                                     Int32 officeLevelK,
                                                                     bool contestedRacesOnly,
                                                                     List<RaceModel> races);

        Task<IEnumerable<PoliticalOfficeModel>> GetOfficesInRaces(Int32 elecK,
                                                                        List<PoliticalOfficeLevelModel> officeLevelKList,
                                                                        bool contestedRacesOnly,
                                                                        List<RaceModel> races);

        Task InsertOffice(PoliticalOfficeModel entityToInsert);
        Task UpdateOffice(PoliticalOfficeModel entityToUpdate);
        Task DeleteOffice(PoliticalOfficeModel entityToDelete);
        Task<IEnumerable<RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filterList = null,
                                                              string includeProperties = "");

        Task InsertRace(RaceModel race);
        Task UpdateRace(RaceModel race);
        Task DeleteRace(RaceModel data);
        Task<IEnumerable<PanelAssignedOfficeModel>> GetOfficesAndPanelsAsync(ElectionModel election);
        /// <summary>
        /// Unlike the other ElecT reads, filterList has no default here and must be passed; the
        /// result is ElectionLinkRecord.
        /// </summary>
        Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinkAsync(List<Expression<Func<ElecT, bool>>> filterList);
        Task UpsertAsync(PoliticalOfficeModel entityToUpsert);
        Task UpsertAsync(RaceModel entityToUpsert);
        /// <summary>
        /// Takes an office model and returns no value.
        /// </summary>
        Task UnassignRacesForOffice(PoliticalOfficeModel data);
    }
}
