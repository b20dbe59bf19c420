/*
 * Declares the contribs store contract: raw SQL execution, a call that takes a DonorModel with a
 * list of int entity keys and returns an int, and a read of entity models for a list of donor
 * entity keys.
 */
using PRIVEMEX.Data.Db.VgContribs;
using PRIVEMEX.Data.Models.VgContribs;
using PRIVEMEX.Data.Models.VG;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace PRIVEMEX.Data.Repositories.VgContribs
{
    public interface PriveMexContribsRepository
    {
        string DatabaseName();
        Task<int> ExecuteSQLRaw(string sql);
        Task<int> AssignDisplayNameToEntity(DonorModel donT, List<int> exEntityKs);
        Task<IEnumerable<ExEntityModel>> GetAsync(List<int> donorEntityKList);
    }
}
