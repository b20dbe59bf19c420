/*
 * Reads and writes partner grade override rows in the VG database, with each method opening its
 * own context through `DbContextFactory.NewContext<VGContext>(300)` and disposing it on return.
 * GetAsync narrows the table with an optional filter and comma-separated include names, then maps
 * the untracked rows to models. UpsertAsync and Delete both find a row by the combination of
 * ElecK, CanK and PartnerK. SingleOrDefaultAsync throws if that combination matches more than one
 * row.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class PartnerCandidateGradeRepository : IPartnerCandidateGradeRepository
    {
        private readonly IMapper _mapper;

        public PartnerCandidateGradeRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task<IEnumerable<PartnerGradeOverrideModel>> GetAsync(Expression<Func<Db.VG.PartnerGrOverT, bool>> filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            IQueryable<Db.VG.PartnerGrOverT> query = context.PartnerGrOverTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // RemoveEmptyEntries drops blanks, so "A,,B" gives two includes and a trailing
                // comma is ignored; names are not trimmed, so "A, B" passes " B" with its space.
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // Rows are read untracked because the context is disposed as soon as the method
            // returns and nothing is saved.
            var pl = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<Db.VG.PartnerGrOverT>, IEnumerable<PartnerGradeOverrideModel>>(pl);
        }

        public async Task UpsertAsync(PartnerGradeOverrideModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            Db.VG.PartnerGrOverT partnerCanIndiGrade = await context.PartnerGrOverTs.Where(x => x.ElecK == entityToUpsert.ElecK && x.CanK == entityToUpsert.CanK && x.PartnerK == entityToUpsert.PartnerK).SingleOrDefaultAsync();

            if (partnerCanIndiGrade == null)
            {
                partnerCanIndiGrade = _mapper.Map<Db.VG.PartnerGrOverT>(entityToUpsert);
                context.PartnerGrOverTs.Add(partnerCanIndiGrade);
            }
            else
            {
                // The stored key is copied onto the caller's model first, so the mapping below
                // cannot replace it with whatever key the caller supplied; this changes the
                // passed-in object.
                entityToUpsert.PartnerGrOverK = partnerCanIndiGrade.PartnerGrOverK;
                _mapper.Map(entityToUpsert, partnerCanIndiGrade);

                context.PartnerGrOverTs.Update(partnerCanIndiGrade);
            }

            // After Add the entry is Added, and after Update it is Modified, so in both branches
            // this check lets the save run.
            if (context.Entry(partnerCanIndiGrade).State != EntityState.Unchanged) { await context.SaveChangesAsync(); }
        }

        public async Task Delete(PartnerGradeOverrideModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            Db.VG.PartnerGrOverT partnerCanIndiGrade = await context.PartnerGrOverTs.Where(x => x.ElecK == entityToDelete.ElecK && x.CanK == entityToDelete.CanK && x.PartnerK == entityToDelete.PartnerK).SingleOrDefaultAsync();

            if (partnerCanIndiGrade != null)
            {
                context.PartnerGrOverTs.Remove(partnerCanIndiGrade);
                // Saves synchronously, and a model with no matching row returns without doing
                // anything.
                context.SaveChanges();
            }
        }
    }
}
