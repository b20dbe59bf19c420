/*
 * Reads, updates and deletes email template rows, with AutoMapper turning entities into
 * EmailTemplateModel objects. Every method opens and disposes its own VGContext, so the only
 * shared state is the injected mapper, and the returned models are not tracked by any context.
 * Every filtered read goes through the list-based GetAsync, and the single-filter and by-ID reads
 * wrap it. GetEmailTemplate picks the one template that fits an event, a person kind and a
 * recipient.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Models.VG;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
	public class EmailTemplateRepository : IEmailTemplateRepository
	{
		private readonly IMapper _mapper;

		public EmailTemplateRepository(IMapper mapper)
		{
			this._mapper = mapper;
		}

		/// <summary>
		/// Each read of this property opens a new context just to ask for its database name.
		/// </summary>
		public static string DatabaseName {
			get {

				using (var context = DbContextFactory.NewContext<VGContext>())
				{
					return context.DatabaseName();
				}
			}
		}

        public async Task<IEnumerable<EmailTemplateModel>> GetAsync(List<Expression<Func<EmailTemplateT, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            IQueryable<EmailTemplateT> query = context.EmailTemplateTs;
            // Chained Where calls combine the filters with AND. A null or empty list returns every
            // template.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                    query = query.Where(filter);
            }
            
            if (!string.IsNullOrEmpty(includeProperties))
            {
                // Names are split on commas and empty pieces are dropped. For example,
                // "EmailCatKNavigation,,EventKNavigation" gives two Include calls.
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // Tracking is turned off because the context is disposed as soon as this method
            // returns.
            var tmp = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<EmailTemplateT>, IEnumerable<EmailTemplateModel>>(tmp);
        }

        public async Task<IEnumerable<EmailTemplateModel>> GetAsync(Expression<Func<EmailTemplateT, bool>> filter = null, string includeProperties = "")
        {
            // A null filter is passed on as a null list, so the list overload returns all rows.
            List<Expression<Func<EmailTemplateT, bool>>> filterlist = null;
            if (filter != null)
            {
                filterlist = new List<Expression<Func<EmailTemplateT, bool>>>();
                filterlist.Add(filter);
            }
            return await GetAsync(filterlist, includeProperties);
        }
        public async Task<EmailTemplateModel> GetByID(int ID, string includeProperties = "")
        {
            Expression<Func<EmailTemplateT, bool>> filter = x => x.EmailTemplateK == ID;

            var ret = await GetAsync(filter, includeProperties);
            if (ret == null) return null;
            // FirstOrDefault returns null when no row has this key.
            return ret.FirstOrDefault();
        }
        public async Task<EmailTemplateModel> GetEmailTemplate(Event eventK, EmailIfPersIs persIs, EmailSendTo sendTo = EmailSendTo.BothPersonAndPRIVEMEXContact)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // Casting each enum to char gives its single-character code, which is compared against
            // the key columns.
            var sendToString = ((char)sendTo).ToString();
            var persIsString = ((char)persIs).ToString();

            // Event is compared as its int value to match EventK; the person kind must match
            // exactly or the template must be marked Either, and each enum is compared as its
            // single-character code.
            var query = context.EmailTemplateTs
              .Include(t => t.EmailCatKNavigation)
              .Where(t => t.EventK == (Int32)eventK
              && (t.IfPersIsK == persIsString || t.IfPersIsK == ((char)EmailIfPersIs.Either).ToString()));
            // For BothPersonAndPRIVEMEXContact, any recipient code except VolunteerCoordinator
            // matches. VolunteerCoordinator needs an exact match. Any other value matches itself
            // or templates marked Both.
            if (sendTo == EmailSendTo.BothPersonAndPRIVEMEXContact)
                query = query.Where(r => r.SendToK != ((char)EmailSendTo.VolunteerCoordinator).ToString());
            else if (sendTo == EmailSendTo.VolunteerCoordinator)
                query = query.Where(r => r.SendToK == sendToString);
            else
                query = query.Where(r => r.SendToK == sendToString || r.SendToK == ((char)EmailSendTo.BothPersonAndPRIVEMEXContact).ToString());

            // This throws if more than one template passes the filters and gives null if none
            // does.
            var retItem = await query.SingleOrDefaultAsync();
            var ret = _mapper.Map<EmailTemplateT, EmailTemplateModel>(retItem);
            return ret;
        }

        public async Task<EmailTemplateModel> Update(EmailTemplateModel entityToUpdate)
		{
			EmailTemplateModel itemToReturn = null;
			using var context = DbContextFactory.NewContext<VGContext>();
			// The lookup navigations are loaded so that the model returned after saving carries
			// them.
			var itemToUpdate = await context.EmailTemplateTs
				.Include(t => t.EmailCatKNavigation)
				.Include(t => t.EventKNavigation)
				.Include(t => t.IfPersIsKNavigation)
				.Include(t => t.SendToKNavigation)
				.Where(t => t.EmailTemplateK == entityToUpdate.EmailTemplateK)
				.FirstOrDefaultAsync();

			// When no row has the model's key, nothing is saved and null is returned.
			if (itemToUpdate != null)
			{
				// The mapper writes the model's columns onto the tracked row, leaving its loaded
				// lookups alone; Update then marks the graph modified before saving.
				_mapper.Map(entityToUpdate, itemToUpdate);
				context.Update(itemToUpdate);
				await context.SaveChangesAsync();

				itemToReturn = _mapper.Map<EmailTemplateT, EmailTemplateModel>(itemToUpdate);
			}
			return itemToReturn;
		}

		public void Delete(int ID)
		{
			using (var context = DbContextFactory.NewContext<VGContext>())
			{
				// The context is new, so Find queries the database by primary key.
				EmailTemplateT itemToDelete = context.EmailTemplateTs.Find(ID);
				if (itemToDelete != null)
				{
					context.EmailTemplateTs.Remove(itemToDelete);
					context.SaveChanges();
				}
			}
		}
		/// <summary>
		/// Only the key is read from the model, and the row is deleted if it still exists.
		/// </summary>
		public void Delete(EmailTemplateModel entityToDelete)
		{
			Delete(entityToDelete.EmailTemplateK);
		}
	}
}
