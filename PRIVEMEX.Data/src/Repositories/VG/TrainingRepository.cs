/*
 * Reads, inserts or updates, and deletes training rows, and builds meeting summaries that pair
 * each training with its host and enrolled persons. Each method creates and disposes its own
 * VGContext through DbContextFactory, so no change tracking carries over between calls. GetByID
 * and the int Delete are the shared paths: GetByID filters GetAsync on TrainingK, and the model
 * Delete passes its key to the int overload. The summary joins are done in memory over mapped
 * models after two separate database loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface ITrainingRepository
    {
        Task<IEnumerable<TrainingModel>> GetAsync(Expression<Func<TrainingT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<MeetingSummaryModel>> GetMeetingSummaryAsync(PersonModel person, DateTime doNotShowBefore);
        Task<TrainingModel> GetByID(int ID, string includeProperties = "HostPersKNavigation");
        Task UpsertAsync(TrainingModel entityToUpsert);
        void Delete(int ID);
        void Delete(TrainingModel entityToDelete);
    }

    public partial class TrainingRepository : ITrainingRepository
    {
        private readonly IMapper _mapper;


        public TrainingRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Opens a short-lived context only to read the database name through DbContextExtensions.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                    return Libs.DbContextExtensions.DatabaseName(context);
                }
            }
        }

        public async Task<IEnumerable<TrainingModel>> GetAsync(
            Expression<Func<TrainingT, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<TrainingT> query1 = context.Set<TrainingT>();
            if (filter != null)
            {
                query1 = query1.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new[] {','},
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query1 = query1.Include(includeProperty);
                }
            }

            // AsNoTracking loads read-only entities, since the context is disposed right after
            // mapping.
            var toReturn = await query1.AsNoTracking().ToListAsync();
            return _mapper.Map<List<TrainingT>, IEnumerable<TrainingModel>>(toReturn);
        }

        public async Task<IEnumerable<MeetingSummaryModel>> GetMeetingSummaryAsync(
            PersonModel person,
            DateTime doNotShowBefore)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            // Both lists are loaded synchronously with ToList; only trainings strictly after
            // doNotShowBefore are kept.
            var trainings = context.TrainingTs.Where(x => x.Time > doNotShowBefore).ToList();
            // This one filtered person list serves both as the host lookup and as the member list,
            // so persons outside the filter appear in neither.
            var filteredHosts = context.PersTs
                .Where(x => x.StaffPositionK >= 20 && x.PersActiveTypeK == 30)
                .Include(x => x.StaffPositionKNavigation)
                .Include(x => x.StaffOnboardingStatusKNavigation)
                .Include(x => x.PersActiveTypeKNavigation)
                .ToList();


            var trainingModels = _mapper.Map<List<TrainingT>, List<TrainingModel>>(trainings);
            var hostModels = _mapper.Map<List<PersT>, List<PersonModel>>(filteredHosts);

            // Left joins: a training whose host is not in the list gets a null host, and a
            // training with no matching persons yields one row with a null member.
            var children = from t in trainingModels
                join hg in hostModels on t.HostPersK equals hg.PersK into hostGroup
                from a in hostGroup.DefaultIfEmpty()
                join pg in hostModels on t.TrainingK equals pg.TrainingK into persGroup
                from pg in persGroup.DefaultIfEmpty()
                select new
                {
                    t = t,
                    hg = a,
                    pg
                };

            // Null members from the left join are excluded, so a training with MaxNum 10 and 3
            // matching persons gives EnrolledCount 3 and OpenSeats 7, while one with no persons
            // gives 0 members and OpenSeats 10.
            var summaries = from meetings in children
                group meetings.pg by new
                {
                    t = meetings.t,
                    hg = meetings.hg
                } into g
                select new MeetingSummaryModel()
                {
                    Training = g.Key.t,
                    Host = g.Key.hg,
                    Members = g.Where(x => x != null).ToList(),
                    EnrolledCount = g.Count(x => x != null),
                    OpenSeats = g.Key.t.MaxNum - g.Count(x => x != null)
                };

            var rtn = summaries.ToList();
            // Panelists see only trainings marked IsPanTraining; other persons see every summary.
            if (person.IsPanelist)
            {
                rtn = rtn.Where(q => q.Training.IsPanTraining).ToList();
            }


            // Keeps the method awaitable although all of its work above runs synchronously.
            await Task.CompletedTask;
            return rtn;
        }

        public async Task<TrainingModel> GetByID(int ID, string includeProperties = "HostPersKNavigation")
        {
            Expression<Func<TrainingT, bool>> filter = x => x.TrainingK == ID;

            // By default the host navigation is included; the first match is returned, or null
            // when none exists.
            var trainings = await GetAsync(filter, includeProperties);
            if (trainings == null)
            {
                return null;
            }

            return trainings.FirstOrDefault();
        }

        public async Task UpsertAsync(TrainingModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
            {
                // The existing row is loaded with its host navigation, so that loaded host is
                // attached to this context during the update.
                var itemToUpsert = await context.Set<TrainingT>().Where(t => t.TrainingK == entityToUpsert.TrainingK)
                    .Include(t => t.HostPersKNavigation).FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    itemToUpsert = _mapper.Map<TrainingModel, TrainingT>(entityToUpsert);
                    context.Add(itemToUpsert);
                }
                else
                {
                    // Maps the model's fields onto the tracked entity, then Update marks it
                    // Modified so the save below runs.
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    context.Update(itemToUpsert);
                }

                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    // Copies the key back so the caller's model holds the database-generated key
                    // after an insert.
                    entityToUpsert.TrainingK = itemToUpsert.TrainingK;
                }
            }
        }

        public void Delete(int ID)
        {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Find looks up by primary key, checking entities already tracked by this context
                // before querying; a missing key makes the delete a no-op.
                var itemToDelete = context.TrainingTs.Find(ID);
                if (itemToDelete != null)
                {
                    context.TrainingTs.Remove(itemToDelete);
                    context.SaveChanges();
                }
            }
        }

        public void Delete(TrainingModel entityToDelete)
        {
            Delete(entityToDelete.TrainingK);
        }
    }
}
