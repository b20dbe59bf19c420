using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.Intrinsics.X86;
using System.Net.Http.Headers;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class TrainingRepository
    {
    }
}
