/*
 * Declares the race store contract. A race is identified by the pair of race key and election key,
 * both when it is fetched by ID and when its candidates are counted.
 */
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    public interface IRaceRepository
    {
        Task<IEnumerable<RaceModel>> GetAsync(
           List<Expression<Func<RaceF, bool>>> filterList = null,
           string includeProperties = "");
        RaceModel GetByID(int raceK, int elecK);
        /// <summary>
        /// Upsert and Delete both take a RaceModel and return a Task.
        /// </summary>
        Task Upsert(RaceModel entityToInsert);
        Task Delete(RaceModel entityToDelete);
        Task<int> GetCandidateCountForRace(int raceK, int elecK);
    }
}
