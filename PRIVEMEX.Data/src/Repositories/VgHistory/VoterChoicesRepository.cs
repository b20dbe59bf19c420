using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public class VoterChoicesRepository : TalraRiaChoicesRepository
    {
        private readonly IMapper _mapper;

        public VoterChoicesRepository(IMapper mapper)
        {
            _mapper = mapper;
        }


        public async Task<IEnumerable<VoterChoicesModel>> GetAsync(Expression<Func<VoterChoicesT, bool>>? filter = null, string includeProperties = "")
        {
            // Each call uses its own context; rows are read without tracking and mapped to models.
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            IQueryable<VoterChoicesT> query = context.VoterChoicesTs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            // Comma-separated navigation names; empty segments are dropped.
            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    query = query.Include(includeProperty);

            var itemList = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<VoterChoicesT>, IEnumerable<VoterChoicesModel>>(itemList);

        }


        /// <summary>
        /// One choices row per voter and election: the match is on VoterK and ElecK, the row key.
        /// </summary>
        public async Task UpsertAsync(VoterChoicesModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();

            var itemToUpsert = await context.VoterChoicesTs
                .Where(x => x.VoterK == entityToUpsert.VoterK && x.ElecK == entityToUpsert.ElecK)
                .SingleOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VoterChoicesModel, VoterChoicesT>(entityToUpsert);
                context.VoterChoicesTs.Add(itemToUpsert);
            }
            else
            {
                // Model values are copied onto the tracked row before it is marked updated.
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.VoterChoicesTs.Update(itemToUpsert);
            }
            // An added or updated row is saved here, after which VoterK is copied back to the
            // model.
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.VoterK = itemToUpsert.VoterK;
            }
        }

        /// <inheritdoc cref="TalraRiaChoicesRepository.Delete(int)"/>
        public void Delete(int ID)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // The key is (VoterK, ElecK): every row of the voter, one per election, is removed.
            List<VoterChoicesT> data = context.VoterChoicesTs.Where(x => x.VoterK == ID).ToList();
            if (data.Count > 0)
            {
                context.VoterChoicesTs.RemoveRange(data);
                context.SaveChanges();
            }
            ;
        }
        /// <inheritdoc cref="TalraRiaChoicesRepository.Delete(VoterChoicesModel)"/>
        public void Delete(VoterChoicesModel entityToDelete)
        {
            // Deletes by VoterK, so every choices row of that voter is removed.
            Delete(entityToDelete.VoterK);
        }
    }
}
