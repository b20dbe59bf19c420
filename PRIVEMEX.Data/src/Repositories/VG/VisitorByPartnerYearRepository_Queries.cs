using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VisitorByPartnerYearRepository
    {
    }
}
