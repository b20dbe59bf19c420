/*
 * Declares the election store contract. It covers sync and async election reads, record and link
 * projections, preview and publish handling, office levels, paged records and race candidates.
 * Filters are expressions over ElecF, except the race candidate read, which filters on
 * RaceCandidateV. The alias inside the namespace fixes ElectionModel to the VgFinal type, whatever
 * PRIVEMEX.Data.Models.VG also brings in.
 */
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    using ElectionModel = PRIVEMEX.Data.Models.VgFinal.ElectionModel;

    public interface IElectionRepository
    {
        IEnumerable<ElectionModel> Get(List<Expression<Func<ElecF, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<ElectionModel>> GetAsync(List<Expression<Func<ElecF, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// Record and link reads take only a filter list, with no includeProperties, and return
        /// record types rather than ElectionModel.
        /// </summary>
        Task<IEnumerable<VgFinalElectionRecord>> GetElectionRecordsAsync(List<Expression<Func<ElecF, bool>>> filterList = null);
        Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinksAsync(List<Expression<Func<ElecF, bool>>> filterList = null);

        ElectionModel GetByID(int id);
        Task<IEnumerable<ElectionModel>> GetCurrentElectionsAsync();
        /// <summary>
        /// The ElecF-to-ElectionModel conversion is part of the public contract, so callers holding
        /// an ElecF can convert it themselves.
        /// </summary>
        ElectionModel ToElectionModel(ElecF value);
        Task Insert(ElectionModel entityToInsert);
        Task Update(ElectionModel entityToUpdate);
        Task Upsert(ElectionModel entityToUpsert);
        Task Delete(int ID);

        /// <summary>
        /// Preview and published lists are selected by an int publish type key and come back as
        /// List rather than IEnumerable.
        /// </summary>
        Task<List<ElectionModel>> GetPreviewElections(int elecPublishTypeK);
        Task<List<ElectionModel>> GetPublishedElections(int elecPublishTypeK);
        Task DeletePreviewElection(ElectionModel entityToDelete);
        Task<ElectionModel> PublishElection(ElectionModel election);

        /// <summary>
        /// This check is synchronous, while the two status checks below return tasks.
        /// </summary>
        bool ArePreviewRacesConfiguredProperly(int eleck);

        Task<bool> IsElecPreview(int elecK);

        Task<bool> IsElecPublished(int elecK);

        /// <summary>
        /// cultureInfoK defaults to "en-US" here and on the paged read. Paging defaults to page 1
        /// with 6 items.
        /// </summary>
        Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsAsync(int elecK, string cultureInfoK = "en-US");
        Task<PagedResults<VgFinalElectionRecord>> GetAsyncPaged<TKey>(
            List<Expression<Func<ElecF, bool>>>? filterList = null,
            Expression<Func<ElecF, TKey>>? orderBy = null,
            string includeProperties = "",
            int page = 1, int pageSize = 6, string cultureInfoK = "en-US");
        Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidatesAsync(List<Expression<Func<RaceCandidateV, bool>>> filterList);
    }
}
