/*
 * Reads, inserts, updates and deletes notes, converting between stored NoteT rows and NoteModel
 * objects with AutoMapper. Each method opens its own VGContext from DbContextFactory and disposes
 * it on return, so no tracked state carries between calls. GetByIDAsync goes through GetAsync.
 * UpsertAsync inserts a new note without its languages, then calls itself so the update path runs
 * against the saved row.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
	public class NoteRepository : INoteRepository
	{

		private readonly IMapper _mapper;

		public NoteRepository( IMapper mapper )
		{
			_mapper = mapper;
		}


		public async Task<IEnumerable<NoteModel>> GetAsync(
			Expression<Func<NoteT, bool>> filter = null, string includeProperties = "" )
		{
			using VGContext context = DbContextFactory.NewContext<VGContext>( 300 );
			IQueryable<NoteT> query = context.NoteTs;

			if ( filter != null )
			{
				query = query.Where( filter );
			}

			if ( !string.IsNullOrEmpty( includeProperties ) )
			{
				// Splitting on commas drops empty entries, so "A,,B" gives two Include calls.
				foreach ( string includeProperty in includeProperties.Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries ) )
				{
					query = query.Include( includeProperty );
				}
			}

			// Rows are read without change tracking, as the context is disposed when the method
			// returns.
			List<NoteT> result = await query.AsNoTracking().ToListAsync();

			return _mapper.Map<List<NoteT>, IEnumerable<NoteModel>>( result );
		}


		public async Task<NoteModel> GetByIDAsync( int ID, string includeProperties = "" )
		{
			IEnumerable<NoteModel> entity = await GetAsync( x => x.NoteK == ID, includeProperties );

			// Yields null when no note has the key.
			return entity?.FirstOrDefault();
		}


		public async Task UpsertAsync( NoteModel entityToUpsert )
		{
			using VGContext context = DbContextFactory.NewContext<VGContext>( 300 );
			NoteT entityInDb
				= await context.NoteTs.SingleOrDefaultAsync( x => x.NoteK == entityToUpsert.NoteK );

			if ( entityInDb == null )
			{
				try
				{
					var subCollectionLangs = entityToUpsert.Languages;
					entityToUpsert.Languages = null; //bypass auto insert TranslationNoteTextData => Table use to upsert language content

					var newEntity = _mapper.Map<NoteModel, NoteT>( entityToUpsert );
					context.NoteTs.Add( newEntity );
					await context.SaveChangesAsync();

					// The generated key is written back to the model and each language, so the
					// recursive call below finds the row and takes the update path.
					entityToUpsert.NoteK = newEntity.NoteK;
					entityToUpsert.Languages = subCollectionLangs;
					foreach ( var language in entityToUpsert.Languages )
					{
						language.NoteK = newEntity.NoteK;
						language.TranslationNoteTextData.ObjectIntK = newEntity.NoteK;
					}

					await UpsertAsync( entityToUpsert );
				}
				catch ( Exception ex )
				{
					await StaticLog.LogException( ex );

					throw;
				}

				return;
			}

			try
			{
				_mapper.Map( entityToUpsert, entityInDb );
				context.NoteTs.Update( entityInDb );

				// Keys are copied back to the model only when the entry is not Unchanged after
				// Update.
				if ( context.Entry( entityInDb ).State != Microsoft.EntityFrameworkCore.EntityState.Unchanged )
				{
					await context.SaveChangesAsync();

					entityToUpsert.NoteK = entityInDb.NoteK;
					foreach ( var language in entityToUpsert.Languages )
					{
						// First throws if the stored note has no translation for this language's
						// culture.
						var targetLanguage = entityInDb.NoteLs.First( x => x.CultureInfoK == language.CultureInfoK );
						language.NoteTranslationK = targetLanguage.NoteTranslationK;
						language.TranslationNoteTextData.TranslationDataK
							= targetLanguage.TranslationDataT.TranslationDataK;
					}
				}
			}
			catch ( Exception ex )
			{
				await StaticLog.LogException( ex );

				throw;
			}
		}


		public void Delete( NoteModel entityToDelete )
		{
			using VGContext context = DbContextFactory.NewContext<VGContext>( 300 );

			// A note missing from the database is skipped without error.
			NoteT note = context.NoteTs.Find( entityToDelete.NoteK );
			if ( note != null )
			{
				context.NoteTs.Remove( note );
				context.SaveChanges();
			}
		}
	}
}
