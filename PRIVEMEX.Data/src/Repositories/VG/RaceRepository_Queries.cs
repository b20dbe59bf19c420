using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class RaceRepository
    {
    }
}
