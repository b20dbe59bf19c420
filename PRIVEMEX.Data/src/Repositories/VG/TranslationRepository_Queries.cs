using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class TranslationRepository
    {
    }
}
