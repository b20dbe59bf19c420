using AutoMapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EFEnts = PRIVEMEX.Data.Db.VG;
using Domain = PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Db._Customization.Contexts;

namespace PRIVEMEX.Data.Repositories.VG
{
	/// <summary>
	/// Contract for vote ratings, their scorecards and rating organizations.
	/// </summary>
	public interface IVoteRatingsRepository
	{
	    /// <summary>
	    /// Delete by key. It blocks the caller.
	    /// </summary>
	    void Delete(int ID);
	    Task Delete(VoteRatingModel entityToDelete);
	    void Delete(VoteRatingScorecardModel entityToDelete);
	    Task<IEnumerable<VoteRatingModel>> GetAsync(Expression<Func<VRatingRT, bool>> filter = null, string includeProperties = "");
	    /// <summary>
	    /// weight defaults to Other and narrows which rating is chosen for each organization.
	    /// </summary>
	    Task<IEnumerable<VoteRatingModel>> GetMostRecentFromOrgAsync(Expression<Func<VRatingRT, bool>> filter = null, string includeProperties = "", PRIVEMEX.Data.Libs.DbEnums.VRatingWeight weight = PRIVEMEX.Data.Libs.DbEnums.VRatingWeight.Other);
	    Task<IEnumerable<VoteRatingScorecardModel>> GetAsync(Expression<Func<VRatingScorecardT, bool>> filter = null, string includeProperties = "");
	    /// <summary>
	    /// The scorecard is looked up by its int key.
	    /// </summary>
	    Task<VoteRatingScorecardModel> GetByIDAsync(int ID, string includeProperties = "");
	    /// <summary>
	    /// A synchronous lookup of one rating organization by key.
	    /// </summary>
	    VoteRatingOrganizationModel GetVoteRatingOrganizationByID(int id);
	    Task UpsertAsync(VoteRatingModel entityToUpsert);
	    Task UpsertAsync(VoteRatingScorecardModel entityToUpsert);
	}

	/// <summary>
	/// Repository for managing and using Vote Ratings Domain Models
	/// </summary>
	public class VoteRatingsRepository : IVoteRatingsRepository
	{
		internal readonly IMapper _mapper;

		public VoteRatingsRepository(IMapper mapper)
		{
			_mapper = mapper;
		}

		public Domain.VoteRatingOrganizationModel GetVoteRatingOrganizationByID(int id)
		{
			using VGContext context = DbContextFactory.NewContext<VGContext>();
			// FirstOrDefault returns null when no organization has this key, and that null is
			// passed to the mapper.
			EFEnts.VRatingOrgT vRatingOrgOrganization  = context.VRatingOrgTs
				.Where(r => r.VRatingOrgK == id)
				.Include(r => r.VRatingTypeKNavigation)
				.Include(r => r.StateKNavigation)
				.Include(r => r.WeightKNavigation)
				.FirstOrDefault();

			return _mapper.Map<Domain.VoteRatingOrganizationModel>(vRatingOrgOrganization);
		}

		// Get VRatingRT list
		public async Task<IEnumerable<Domain.VoteRatingModel>> GetAsync(
			Expression<Func<EFEnts.VRatingRT, bool>> filter = null,
			string includeProperties = "")
		{
            VGContext? context = null;
            try
            {
                context = DbContextFactory.NewContext<VGContext>();

                IQueryable<EFEnts.VRatingRT> query = context.VRatingRTs;

                if (filter != null)
                {
                    // A null filter returns every row of the table.
                    query = query.Where(filter);
                }

                if (!String.IsNullOrEmpty(includeProperties))
                {
                    //Include additional properties needed from child tables
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                // AsNoTracking is used because the entities are only read and mapped, never saved
                // through this context.
                var entities = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<IEnumerable<Domain.VoteRatingModel>>(entities);
            }
            finally
            {
                // The context is disposed even when the query or the mapping throws.
                if (context is not null)
                {
                    context.Dispose();
                }
            }
		}

		/// <summary>
		/// This method retrieved a collective score from an organization's vote rating, factoring in the time it was casted on.
		/// </summary>
		/// <remarks>
		/// <para><b>Description</b></para>
		/// <para>This method aggregates vote rating data from an organization to determine a relevant vote rating score.</para>
		/// <para>The VRatingRTs table each contain a list of scorecards determined by the organization and their initial vote rating.</para>
		/// <para>The following steps will show the purpose of each step in grabbing the organization score.</para>
		/// <para>-   Retrieve every vrating rt entry related to the SD</para>
		/// <para>-	Group every vrating rt entry by their respected organizations (VRatingOrgK)</para>
		/// <para>-	Join each vrating rt entry with their respected organization weight for each entry</para>
		/// <para>-	Pull every item from each vrating rt group that matches the maximum DateCreated (recently from other)</para>
		/// <para>-	Finalize a list of each vrating rt entry based on the organization weight.</para>
		/// </remarks>
		/// <param name="filter">The filter to apply on the VRatingRT entity expression</param>
		/// <param name="includeProperties">Any parent properties to include with the raw result</param>
		/// <param name="weight">The weight of the organization calculation needed</param>
		/// <returns>IEnumerable containing the most recent VRatingRT entries of each organization</returns>
        public async Task<IEnumerable<Domain.VoteRatingModel>> GetMostRecentFromOrgAsync(
			Expression<Func<EFEnts.VRatingRT, bool>> filter = null,
			string includeProperties = "",
			VRatingWeight weight = VRatingWeight.Other)
        {
            using (VGContext? context = DbContextFactory.NewContext<VGContext>())
            {
				IQueryable<EFEnts.VRatingRT> query = context.VRatingRTs.Include(r => r.VRatingScorecardKNavigation);

				if (filter != null)
				{
					query = query.Where(filter);
				}

				if (!String.IsNullOrEmpty(includeProperties))
				{
					//Include additional properties needed from child tables
					foreach (var includeProperty in includeProperties.Split
						(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						query = query.Include(includeProperty);
					}
				}

				// Filtering and includes run in the database; the grouping and weight selection
				// below run on this materialized list.
				var allVRatingRTs = await query.AsNoTracking().ToListAsync();

				//First, grabs everything from every vrating rt scorecard from the current organization, then the second vrt is used to find rts with the latest date created.
				//The final linq purpose is to grab the most recent scorecard of each vrt collection.
				var recentVRatingRTs = allVRatingRTs
					.GroupBy(rt => rt.VRatingOrgK)
					.SelectMany(rtGroup => allVRatingRTs, (rtGroup, rt2) => new { rtGroup, rt2 })
					.Where(a => a.rt2.VRatingOrgK == a.rtGroup.Key && a.rt2.VRatingScorecardKNavigation.DateCreated == a.rtGroup.Max(rt3 => rt3.VRatingScorecardKNavigation.DateCreated))
					.Select(a => a.rt2)
					.ToList();

				//Determine what to take the organization weight value from.
				var weightedRatings = new List<EFEnts.VRatingRT>();
                // A weight value other than these three cases leaves the list empty, so the mapped
                // result is empty.
                switch (weight)
                {
					// Only organizations whose WeightK is below zero pass, so an organization with
					// weight minus two is kept and one with zero is dropped.
					case VRatingWeight.Liberal: //Grab weights from rtgroups with a negative number
						weightedRatings = recentVRatingRTs
							.Join(context.VRatingOrgTs, r => r.VRatingOrgK, o => o.VRatingOrgK, (r, o) => new { r, o })
							.Where(a => a.o.WeightK < 0)
							.Select(a => a.r)
							.ToList();
						break;
					// The two comparisons together match only a WeightK of exactly zero.
					case VRatingWeight.Other: //Grab weights from rtgroups with a zero,or potentially an unspecified weight
						weightedRatings = recentVRatingRTs
							.Join(context.VRatingOrgTs, r => r.VRatingOrgK, o => o.VRatingOrgK, (r, o) => new { r, o })
							.Where(a => 0 <= a.o.WeightK && a.o.WeightK <= 0)
							.Select(a => a.r)
							.ToList();
						break;
					case VRatingWeight.Conservative: //Grab weights from rtgroups with a positive number
						weightedRatings = recentVRatingRTs
							.Join(context.VRatingOrgTs, r => r.VRatingOrgK, o => o.VRatingOrgK, (r, o) => new { r, o })
							.Where(a => a.o.WeightK > 0)
							.Select(a => a.r)
							.ToList();
						break;
                }
				
				return _mapper.Map<IEnumerable<Domain.VoteRatingModel>>(weightedRatings);
            }
        }

		/// <summary>
		/// Upserts the data, while checking to see if an existing object is already there
		/// </summary>
        public async Task UpsertAsync(Domain.VoteRatingModel entityToUpsert)
        {
            using VGContext? context = DbContextFactory.NewContext<VGContext>();
			//Find if there is an existing entity:
			var itemToUpsert = await context.VRatingRTs.Where(
				x => x.VRatingK == entityToUpsert.VRatingK).SingleOrDefaultAsync();

			if (itemToUpsert is null)
			{
				itemToUpsert = _mapper.Map<EFEnts.VRatingRT>(entityToUpsert);
				context.VRatingRTs.Add(itemToUpsert);
			}
            else
			{
				// Mapping onto the tracked instance keeps the loaded entity attached to this
				// context, so Update marks that same instance.
				_mapper.Map(entityToUpsert, itemToUpsert);
				context.VRatingRTs.Update(itemToUpsert);
			}

			// The save runs only when the entity is tracked as changed. Afterwards the key is
			// copied back to the caller's model so it sees any key the database assigned.
			if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
			{
				await context.SaveChangesAsync();
				entityToUpsert.VRatingK = itemToUpsert.VRatingK;
			}
		}

		/// <summary>
		/// Deletes a vote rating using VRatingRT
		/// </summary>
		/// <param name="entityToDelete">An instance of the model class to delete.</param>
		public async Task Delete(Domain.VoteRatingModel entityToDelete)
		{
			using VGContext? context = DbContextFactory.NewContext<VGContext>();
			// All three keys must match. If no row matches, nothing is removed and no save is
			// made.
			var itemToDelete = await context.VRatingRTs
				.Where(x => x.CanK == entityToDelete.CanK
				&& x.VRatingOrgK == entityToDelete.VRatingOrgK
				&& x.VRatingScorecardK == entityToDelete.VRatingScorecardK)
				.FirstOrDefaultAsync();
			if (itemToDelete != null)
			{
				context.VRatingRTs.Remove(itemToDelete);
				context.SaveChanges();
			}
		}

        /// <summary>
        /// This method is used to return entities from the VRatingScorecard table
        /// </summary>
        /// <param name="filter">The way to filter the entities</param>
        /// <param name="includeProperties">Any properties to include from contextual tables</param>
        /// <returns>List of vRatingScorecard models of the type'IEnumerable'</returns>
        public async Task<IEnumerable<Domain.VoteRatingScorecardModel>> GetAsync(Expression<Func<EFEnts.VRatingScorecardT, bool>> filter = null, string includeProperties = "")
        {
            VGContext? context = null;

            try
            {
                context = DbContextFactory.NewContext<VGContext>();

                IQueryable<EFEnts.VRatingScorecardT> query = context.VRatingScorecardTs;

                if (filter != null)
                {
                    query = query.Where(filter);
                }

                if (!String.IsNullOrEmpty(includeProperties))
                {
                    //Include additional properties needed from child tables
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var entities = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<IEnumerable<Domain.VoteRatingScorecardModel>>(entities);
            }
            finally
            {
                if (context is not null)
                {
                    context.Dispose();
                }
            }

        }

        /// <summary>
        /// This method calls the "Get" method using a filter expression, and pulls by the scorecard ID
        /// </summary>
        /// <param name="ID">The VRatingScorecard ID used to search for the query</param>
        /// <param name="includeProperties">Any properties to include from contextual tables</param>
        /// <returns>An object of type 'VoteRatingScorecardModel'</returns>
        public async Task<Domain.VoteRatingScorecardModel> GetByIDAsync(int ID, string includeProperties = "")
        {
            Expression<Func<EFEnts.VRatingScorecardT, bool>> filter = (x => x.VRatingScorecardK == ID);
            var result = await GetAsync(filter, includeProperties);

            // GetAsync maps a list that may be empty; FirstOrDefault turns an empty result into
            // null.
            if (result == null)
            {
                return null;
            }

            return result.FirstOrDefault();

        }

        public async Task UpsertAsync(Domain.VoteRatingScorecardModel entityToUpsert)
        {
            using VGContext? context = DbContextFactory.NewContext<VGContext>();
            //Find if there is an existing entity:
            var itemToUpsert = await context.VRatingScorecardTs.Where(
                x => x.VRatingScorecardK == entityToUpsert.VRatingScorecardK).SingleOrDefaultAsync();

            if (itemToUpsert is null)
            {
                itemToUpsert = _mapper.Map<EFEnts.VRatingScorecardT>(entityToUpsert);
                context.VRatingScorecardTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.VRatingScorecardTs.Update(itemToUpsert);
            }

            // After a save, the assigned VRatingScorecardK is written back to the caller's model.
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.VRatingScorecardK = itemToUpsert.VRatingScorecardK;
            }
        }

        /// <summary>
        /// This method deletes an item based on it's ID value
        /// </summary>
        /// <param name="ID">The ID number of 'VRatingScorecardK'</param>
        public void Delete(int ID)
        {
            using VGContext? context = DbContextFactory.NewContext<VGContext>();
            // Find looks up the primary key. A missing ID returns null, and the method then does
            // nothing.
            var itemToDelete = context.VRatingScorecardTs.Find(ID);

            if (itemToDelete != null)
            {
                context.VRatingScorecardTs.Remove(itemToDelete);
                context.SaveChanges();

            }
        }

        public void Delete(Domain.VoteRatingScorecardModel entityToDelete)
        {
            // The model is deleted by its scorecard key only; its other fields are ignored.
            Delete(entityToDelete.VRatingScorecardK);
        }
    }
}
