/*
 * Declares note storage: a filtered async query over NoteT, an async by-ID read with optional
 * includes, an async upsert and a synchronous delete.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface INoteRepository
    {
        void Delete(NoteModel entityToDelete);
        Task<IEnumerable<NoteModel>> GetAsync(Expression<Func<NoteT, bool>> filter = null, string includeProperties = "");
        Task<NoteModel> GetByIDAsync(int ID, string includeProperties = "");
        Task UpsertAsync(NoteModel entityToUpsert);
    }
}
