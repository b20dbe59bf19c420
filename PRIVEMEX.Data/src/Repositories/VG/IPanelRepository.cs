/*
 * Declares panel storage and panel membership management. Panels are read through filtered sync
 * and async queries, a per-person query or by ID, and are written through Upsert, Insert, Update
 * and Delete. Membership can be changed at two levels: through PanelMemberModel insert, update and
 * delete, or through the panelist-based add and remove calls. Every member except Get returns a
 * Task.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IPanelRepository
    {
        IEnumerable<PanelModel> Get(Expression<Func<PanelT, bool>>? filter = null, string includeProperties = "");        
        Task<IEnumerable<PanelModel>> GetAsync(Expression<Func<PanelT, bool>>? filter = null, string includeProperties = "");
        /// <summary>
        /// Scopes the query to one persK before the optional PanelT filter applies.
        /// </summary>
        Task<IEnumerable<PanelModel>> GetPanelsAssignedAsync(int persK, Expression<Func<PanelT, bool>>? filter = null, string includeProperties = "");        
        Task<PanelModel> GetByID(int id);        
        Task Upsert(PanelModel entity);
        Task Insert(PanelModel entityToInsert);
        Task Update(PanelModel entityToUpdate);
        Task Delete(PanelModel entityToDelete);
        /// <summary>
        /// Takes a whole ElectionModel rather than a key, and returns a separate count model
        /// instead of PanelModel.
        /// </summary>
        Task<IEnumerable<PanelCandidateCountModel>> GetPanelsWithCandidateCountAsync(ElectionModel election);
        Task Insert(PanelMemberModel entityToInsert);
        Task Update(PanelMemberModel entityToUpdate);
        Task Delete(PanelMemberModel entityToDelete);
        /// <summary>
        /// Removal identifies the membership by the panelK and persK pair, whereas the add call
        /// below takes a full PanelistModel.
        /// </summary>
        Task RemovePanelMemberAsync(int panelK, int persK);
        Task AddPanelMemberAsync(PanelistModel panelist);
        /// <summary>
        /// Available panelists are looked up by a string stateK, while the next method looks up
        /// members of one panel by an int panelK.
        /// </summary>
        Task<IEnumerable<PanelistModel>> GetAvailablePanelistsAsync(string stateK);
        Task<IEnumerable<PanelistModel>> GetPanelPanelistsAsync(int panelK);
    }
}
