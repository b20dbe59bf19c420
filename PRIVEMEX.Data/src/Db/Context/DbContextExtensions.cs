/*
 * Adds two DbContext helpers: one checks whether an instance is already tracked, and one saves
 * while tolerating primary key violations by dropping pending inserts and retrying.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Linq;

namespace PRIVEMEX.Data.Db.Context
{
	public static class DbContextExtensions
	{
		public static bool Exists<T>(this DbContext context, T entity) where T : class
		{
			// Searches only entities the context already tracks, with no database query, and
			// compares by reference.
			var exists = context.Set<T>().Local.Any(e => e == entity);
			return exists;
		}

		public static void SaveChangesIgnorePKDuplicates(this DbContext context)
		{
			try
			{
				context.SaveChanges();
			}
			catch (DbUpdateException ex)
			{
				//when ignoring PK conflict, ignore and move on
				if (ex.InnerException != null && ex.InnerException.Message.Contains("Violation of PRIMARY KEY constraint"))
				{
					// Detaches every Added entry, not only the duplicate, so all pending inserts
					// are dropped; a failure on the second save propagates.
					context.ChangeTracker.Entries().Where(e => e.Entity != null && e.State == EntityState.Added).ToList().ForEach(e => { e.State = EntityState.Detached; });
					context.SaveChanges();
				}
				else
					throw;
			}
		}
	}
}
