/*
 * Reads and writes partner rows, and endorsement appointments for a partner, in the VG database,
 * with each method opening and disposing its own context. RefreshCache loads every partner into
 * the _partners field, which no other method here reads. Get blocks on GetAsync, which projects
 * the query to PartnerModel in the database. GetByID loads one row with its type, state and
 * endorser navigations. Insert and Update map a model onto an entity and save it.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class PartnerRepository : IPartnerRepository
    {
        internal readonly IMapper _mapper;
        /// <summary>
        /// Null until RefreshCache first runs; afterwards it is a list, empty when the table has no
        /// rows.
        /// </summary>
        private IEnumerable<PartnerModel> _partners;

        public PartnerRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task RefreshCache()
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var allPartners = await context.PartnerTs.AsNoTracking().ToListAsync();
            if (allPartners.Count > 0)
            {
                _partners = _mapper.Map<List<PartnerT>, IEnumerable<PartnerModel>>(allPartners);
            }
            else
            {
                _partners = new List<PartnerModel>();
            }
        }

        public IEnumerable<PartnerModel> Get(Expression<Func<PartnerT, bool>> filter = null, string includeProperties = "")
        {
            // Runs GetAsync on a thread-pool thread and blocks the caller until it finishes;
            // GetResult rethrows the original exception rather than an AggregateException.
            return Task.Run(async () => { return await GetAsync(filter, includeProperties); }).GetAwaiter().GetResult();
        }

        public async Task<IEnumerable<PartnerModel>> GetAsync(Expression<Func<PartnerT, bool>> filter = null, string includeProperties = "")
        {
            await using var context = DbContextFactory.NewContext<VGContext>(300);
            IQueryable<PartnerT> query = context.PartnerTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // ProjectTo turns the mapping into the SQL select, so only the columns PartnerModel
            // needs are fetched.
            return await query.AsNoTracking().ProjectTo<PartnerModel>(_mapper.ConfigurationProvider).ToListAsync();
        }

        public PartnerModel GetByID(string id)
        {
            var pt = GetPartnerTByID(id);
            return _mapper.Map<PartnerT, PartnerModel>(pt);
        }

        public async Task<List<int>> GetEndorsedCanKs(string partnerK)
        {
            // partnerK is read as comma-separated integers: "3,7" gives [3,7], while a non-numeric
            // or empty part such as "3," makes int.Parse throw.
            var allowedEndorseKs = partnerK.Split(',').Select(x => int.Parse(x)).ToArray();

            var appointments = new List<ElecBoardAppointmentResultT>();
            await using var context = DbContextFactory.NewContext<VGContext>(300);
            // The whole string is still matched against PartnerK. For example, "12" selects rows
            // with PartnerK "12" and EndorserK 12 that have an appointed candidate and are not
            // flagged ineligible; a null flag counts as eligible.
            appointments = context.ElecBoardAppointmentResultTs
                .Where(appointment => appointment.PartnerK == partnerK
                && allowedEndorseKs.Contains((int)appointment.EndorserK)
                && appointment.AppointedCanK != null
                && appointment.IneligibleFlag != true).ToList();

            // The cast cannot meet null because such rows are filtered above; Distinct collapses a
            // candidate appointed by several endorsers.
            return appointments.Select(x => (int)x.AppointedCanK).Distinct().ToList();
        }

        private static PartnerT GetPartnerTByID(string id)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // Returns null when no row has this key, and throws if more than one does.
            return context.PartnerTs.Include(p => p.PartnerTypeKNavigation).Include(p => p.StateKNavigation).Include(p => p.EndorserT).Where(p => p.PartnerK == id).AsNoTracking().SingleOrDefault();
        }

        public async Task Insert(PartnerModel entity)
        {
            PartnerT pt = _mapper.Map<PartnerModel, PartnerT>(entity);

            using var context = DbContextFactory.NewContext<VGContext>(300);
            context.PartnerTs.Add(pt);
            await context.SaveChangesAsync();
        }

        public async Task Update(PartnerModel entityToUpdate)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // The entity is tracked, so after the mapping below SaveChangesAsync writes whatever
            // properties changed; an unknown key leaves the method without saving.
            PartnerT initialState = await context.PartnerTs.SingleOrDefaultAsync(p => p.PartnerK == entityToUpdate.PartnerK);
            if (initialState != null)
            {
                _mapper.Map(entityToUpdate, initialState);
                await context.SaveChangesAsync();
            }
        }
    }
}
