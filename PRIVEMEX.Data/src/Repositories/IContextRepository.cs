using System;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories
{
    public interface IContextRepository
    {
        //*** Name of the database matches the name of the context, so keep that in mind when naming contexts.
        //*** Name of the database is also the basic context, ie for VGFinalContext database name returned is "VGFinal"
        public string DatabaseName();
        /// <summary>
        /// Runs the given SQL text as is and returns the resulting integer, so callers must build
        /// the text themselves.
        /// </summary>
        public Task<Int32> ExecuteSQLRaw(string sql);

    }
}
