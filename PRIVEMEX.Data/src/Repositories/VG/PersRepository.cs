/*
 * Reads and updates person records (PersT rows) and returns them to callers as PersonModel
 * objects, using the injected AutoMapper instance for the conversion. Each method that touches the
 * database opens its own VGContext from DbContextFactory with a using declaration, so the context
 * is disposed when the method returns and no context or tracked entity is shared between calls.
 * Most read queries use AsNoTracking, and several accept a comma-separated includeProperties
 * string that is turned into EF Include calls. GetPeopleAsync builds a LINQ query from a
 * PeopleParameters object, while FindPeople builds raw SQL that uses SQL Server full-text CONTAINS
 * predicates. The write methods load one row by key, change fields and save it in the same
 * context.
 */
using AutoMapper;
using Castle.Core.Internal;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Data;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class PersRepository : IPersRepository
    {
        /// <summary>
        /// Used by every read method in this file to turn PersT entities, or lists of them, into
        /// PersonModel results.
        /// </summary>
        internal readonly IMapper _mapper;
        internal readonly ILookupService _lookupService;

        public PersRepository(IMapper mapper, ILookupService dorviNiaLookupService)
        {
            _mapper = mapper;
            _lookupService = dorviNiaLookupService;
        }

        /// <summary>
        /// Looks the row up by primary key with FindAsync; when no row has that key, nothing is
        /// removed and SaveChangesAsync is not called.
        /// </summary>
        public async Task Delete( int persK )
        {
            await using var context = DbContextFactory.NewContext<VGContext>();    

            var entityToDelete = await context.PersTs.FindAsync( persK );

            if (entityToDelete != null)
            {

                context.PersTs.Remove( entityToDelete );
                await context.SaveChangesAsync();
            }
        }
        /// <summary>
        /// Only the model's PersK is used; the call goes through the key-based overload, which
        /// opens its own context.
        /// </summary>
        public async Task Delete( PersonModel entityToDelete )
        {
            await Delete( entityToDelete.PersK );
        }

        /// <summary>
        /// A null key returns without opening a context; a key with no matching row also returns
        /// without saving.
        /// </summary>
        public async Task RemoveMeAsRunningMate(int? canK)
        {
            if ( canK == null)
            {
                return;
            }
            await using var context = DbContextFactory.NewContext<VGContext>();

            var person = await context.PersTs. Where(p => p.PersK == canK.Value).FirstOrDefaultAsync();
            if ( person == null)
            {
                return;
            }
            // Both running-mate fields are cleared together, so the row no longer points at any
            // primary candidate.
            person.IsRunningMate = false;
            person.RunningMateCanK = null;
            context.Update(person);
            await context.SaveChangesAsync();
            
        }
        /// <summary>
        /// The row that changes is the running mate's (runningMateCanK); it is linked back to the
        /// primary through RunningMateCanK and placed in raceK. A missing running-mate row returns
        /// silently.
        /// </summary>
        public async Task SetRunningMate(int primaryCanK, int runningMateCanK, int raceK)
        {

            await using var context = DbContextFactory.NewContext<VGContext>();

            var person = await context.PersTs.Where( x => x.PersK == runningMateCanK ).FirstOrDefaultAsync();

            if ( person == null )
            {
                return;
            }

            person.IsRunningMate = true;
            person.RunningMateCanK = primaryCanK;
            person.RaceK = raceK;

            person.RaceWonK = null;  // Running mate's record, so no relevant race won K
            person.PersActiveTypeK = (int)DbEnums.PersActiveType.Active;
            person.CandidateTypeK = (int)DbEnums.CandidateType.Announced;

            // Any exception from the save is logged through StaticLog and not rethrown, so the
            // caller gets no signal that the update failed.
            try
            {
                context.Update(person);
                await context.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
            }
        }

        public async Task<bool> IsCandidatePartnerEndorsed( string partnerK, int? canK )
        {
            return false;
        }

        /// <summary>
        /// Get list of PersonModel.
        /// 
        /// When parameters are null, returns all records.
        /// 
        /// Calls may qualify a list of parameters with a filter string.  
        /// When multiple parameters are present, they are ANDed.
        /// Operations compare to attributes equal-to, less-than, etc.
        /// 
        /// Optional includeProperties qualifies a list of related 
        /// objects to be included with the return result
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetAsync(List<System.Linq.Expressions.Expression<Func< PersT, bool>>>? filterList, string includeProperties = "")
        {
            // The context is disposed when the method returns, so AsNoTracking below returns
            // detached entities and any related data must be requested through includeProperties.
            await using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<PersT> query = context.PersTs;

            // Each expression becomes its own chained Where, so all of them must hold; a null or
            // empty list leaves the query unfiltered.
            if (filterList?.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty( includeProperties ))
            {
                // Names are split on commas and trimmed, so "AddrTs, PersUrlTypeRs" yields two
                // Include calls; empty segments such as in "AddrTs,," are dropped.
                foreach (var includeProperty in includeProperties.Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries ))
                {
                    query = query.Include( includeProperty.Trim() );
                }
            }

            var data = await query.
                AsNoTracking().
                ToListAsync();

            return _mapper.Map<List<PersT>, IEnumerable<PersonModel>>( data );
        }

        /// <summary>
        /// Same lookup and mapping path as GetByID: delegates to GetPersTByID in this partial class
        /// and maps its result.
        /// </summary>
        public async Task<PersonModel> GetSignedInProfile( int persK )
        {
            var person = await GetPersTByID( persK );

            return _mapper.Map<PersonModel>( person );
        }

        /// <summary>
        ///Get people 
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="includeProperties"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>

        public async Task<IEnumerable<PersonModel>> GetPeopleAsync(PeopleParameters parameters, string includeProperties = "", int? maxRecords = null)
        {
            await using var context = DbContextFactory.NewContext<VGContext>();

            var peopleQuery = context.PersTs.AsQueryable();

            // Each space-separated word adds its own Where, and a word may match FullName or
            // OtherNames, case-insensitively. For "ann lee" a person needs "ann" in one of those
            // fields and "lee" in one of them.
            if (!string.IsNullOrWhiteSpace( parameters.NameLike ))
            {
                var words = parameters.NameLike.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );

                foreach (var word in words)
                {
                    // Each loop iteration captures its own word variable, so the chained lambdas
                    // do not all see the last word.
                    peopleQuery = peopleQuery.Where( p => p.FullName.ToLower().Contains( word.ToLower() )
                                                       || p.OtherNames.ToLower().Contains( word.ToLower() ) );
                }
            }

            if (!string.IsNullOrWhiteSpace(parameters.StateK))
            {
                // Both sides are lowered, making the state match case-insensitive.
                peopleQuery = peopleQuery.Where(p => p.StateK.ToLower() == parameters.StateK.ToLower());
            }
            if (parameters.PersK != null)
            {
                peopleQuery = peopleQuery.Where(p => p.PersK == parameters.PersK);
            }
            if (parameters.ExcludePersK != null)
            {
                peopleQuery = peopleQuery.Where(p => p.PersK != parameters.ExcludePersK);
            }
            // Any one of the four email columns containing the text is enough for a match.
            if (!string.IsNullOrWhiteSpace(parameters.EmailLike))
            {
                peopleQuery = peopleQuery.Where(p => p.Email.ToLower().Contains(parameters.EmailLike) ||
                    p.EmailDupNotices.ToLower().Contains(parameters.EmailLike) ||
                    p.EmailPermanent.ToLower().Contains(parameters.EmailLike) ||
                    p.PublicEmail.ToLower().Contains(parameters.EmailLike));
            }
            if (!string.IsNullOrWhiteSpace(parameters.PhoneLike))
            {
                peopleQuery = peopleQuery.Where(p => p.PhonePermanent.Contains(parameters.PhoneLike) ||
                    p.PhoneToUse.Contains(parameters.PhoneLike) ||
                    p.OfficePhone.Contains(parameters.PhoneLike) ||
                    p.PublicPhone.Contains(parameters.PhoneLike));
            }

            // "E" keeps people with a non-empty Email, "N" keeps those with a null or empty Email,
            // and any other value applies no email filter.
            if (parameters.HasEmailAddressStatus == "E")
            {
                peopleQuery = peopleQuery.Where(p => p.Email != null && p.Email != "");
            }
            else if (parameters.HasEmailAddressStatus == "N")
            {
                peopleQuery = peopleQuery.Where(p => p.Email == null || p.Email == "");
            }

            if (parameters.IsDeceased != null)
            {
                peopleQuery = peopleQuery.Where(p => p.Deceased == parameters.IsDeceased);
            }

            // Candidate, Staff and None each restrict PersRecordTypeK. The sub-filters
            // inside each block apply only to that record type. When RecordType is null, no record
            // type filter is applied.
            if (parameters.RecordType != null && parameters.RecordType == (int)DbEnums.PersRecordType.Candidate)
            {
                peopleQuery = peopleQuery.Where( p => p.PersRecordTypeK == parameters.RecordType );

                // A value of -1 is treated like null and means any candidate type.
                if ( parameters.CandidateType is not null and not - 1 )
                {
                    peopleQuery = peopleQuery.Where( p => p.CandidateTypeK == parameters.CandidateType );
                }

                if ( !parameters.ElecStateK.IsNullOrEmpty() )
                {
                    // The election state is reached through the person's race, its office and that
                    // office's election.
                    peopleQuery = peopleQuery.Where( p => p.RaceKNavigation.OfficeKNavigation.ElecKNavigation.StateK.ToLower() == parameters.ElecStateK!.ToLower() );
                }

                if ( parameters.ElecK > 0 )
                {
                    peopleQuery = peopleQuery.Where( p => p.RaceKNavigation.OfficeKNavigation.ElecK == parameters.ElecK );
                }

                // Office levels are used only when no specific OfficeK is given; a positive
                // OfficeK takes precedence through the next block.
                if (parameters.OfficeK == 0 && parameters.OfficeLevels is not null && parameters.OfficeLevels.Count > 0)
                {
                    var officeLevelKs = parameters.OfficeLevels!.Select(x => x.OfficeLevelK).ToList();

                    peopleQuery = peopleQuery.Where(p => officeLevelKs.Contains(p.RaceKNavigation.OfficeKNavigation.OfficeLevelK));
                }

                if (parameters.OfficeK > 0)
                {
                    peopleQuery = peopleQuery.Where(p => p.RaceKNavigation.OfficeK == parameters.OfficeK);
                }

                if (parameters.RaceK > 0)
                {
                    // A race matches when it is either the person's primary race (RaceK) or the
                    // secondary one (RaceSecK).
                    peopleQuery = peopleQuery.Where(p => p.RaceK == parameters.RaceK || p.RaceSecK == parameters.RaceK);
                }

                if (parameters.PartyKList is not null && parameters.PartyKList.Count > 0)
                {
                    peopleQuery = peopleQuery.Where( x => parameters.PartyKList!.Contains( x.PartyK ) );
                }

                // True keeps people with a positive RaceK or RaceSecK; false keeps those whose two
                // race keys are both null or zero, since the ?? 0 treats null as 0.
                if (parameters.IsOnBallot != null)
                {
                    if ((bool)parameters.IsOnBallot)
                    {
                        peopleQuery = peopleQuery.Where( x => x.RaceK > 0  || x.RaceSecK > 0);
                    }
                    else
                    {
                        peopleQuery = peopleQuery.Where(x => (x.RaceK ?? 0) == 0  &&  (x.RaceSecK ?? 0) == 0);
                    }
                }

            }
            if (parameters.RecordType != null && parameters.RecordType == (int)DbEnums.PersRecordType.Staff)
            {
                peopleQuery = peopleQuery.Where(p => p.PersRecordTypeK == parameters.RecordType);

                // As with candidate type, -1 for position or onboarding status means no filter.
                if ( parameters.StaffPosition != null && parameters.StaffPosition.GetValueOrDefault() != -1 )
                {
                    peopleQuery = peopleQuery.Where(p => p.StaffPositionK == parameters.StaffPosition);
                }

                if ( parameters.StaffOnboardingStatus != null && parameters.StaffOnboardingStatus.GetValueOrDefault() != -1)
                {
                    peopleQuery = peopleQuery.Where(p => p.StaffOnboardingStatusK == parameters.StaffOnboardingStatus);
                }

                // Only one panel filter applies, in the order PanelKList, then PanelElecK, then
                // PanelStateK. Each requires a panel membership with IsOnPanel set.
                if (!parameters.PanelKList.IsNullOrEmpty())
                {
                   peopleQuery = peopleQuery.Where(p => p.PanelMemRTs.Any(x => parameters.PanelKList!.Contains(x.PanelK) && x.IsOnPanel ));
                }
                else
                {
                    if (parameters.PanelElecK > 0)
                    {
                        peopleQuery = peopleQuery.Where(p => p.PanelMemRTs.Any(x => x.PanelKNavigation.ElecK == parameters.PanelElecK  && x.IsOnPanel));
                    }
                    else
                    {
                        if (!parameters.PanelStateK.IsNullOrEmpty() )
                        {
                            peopleQuery = peopleQuery.Where(p => p.PanelMemRTs.Any(x => x.PanelKNavigation.StateK == parameters.PanelStateK && x.IsOnPanel));
                        }
                    }
                }

                if ( !parameters.AgreedToBePanelistStatus.IsNullOrEmpty() )
                {
                    peopleQuery = peopleQuery.Where(p => p.AgreedToBePanelist == parameters.AgreedToBePanelistStatus);
                }
            }

            // The three record-type blocks are mutually exclusive because RecordType holds one
            // value; a value matching none of them adds no record-type filter.
            if (parameters.RecordType != null && parameters.RecordType == (int)DbEnums.PersRecordType.None)
            {
                peopleQuery = peopleQuery.Where(p => p.PersRecordTypeK == parameters.RecordType);
            }


            // Active type applies to all record types; null or -1 leaves it unfiltered.
            if (parameters.ActiveType != null && parameters.ActiveType != -1)
            {
                peopleQuery = peopleQuery.Where(p => p.PersActiveTypeK == parameters.ActiveType);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    peopleQuery = peopleQuery.Include(includeProperty.Trim());
                }
            }

            // The limit is applied before the contested-race filter below, so that filter can
            // return fewer than maxRecords people.
            if (maxRecords != null )
            {
                peopleQuery = peopleQuery.Take( maxRecords.Value );
            }

            List<PersT>? people;

            people = await peopleQuery.AsNoTracking().ToListAsync();

            var rtn = _mapper.Map<IEnumerable<PersonModel>>(people);

            // Loads every race with its PersTRaceKNavigations collection and keeps a person only
            // when the race matching their RaceK has more than one entry there. A race with three
            // entries keeps the person and sets PrimaryRace.CandidateCount to 3; a race with one
            // entry drops them. RaceSecK is not considered here.
            if (parameters.ContestedRacesOnly == true)
            {
                var races = await context.RaceTs
                    .Select(r => r)
                    .Include(x => x.PersTRaceKNavigations)
                    .ToListAsync();

                var contestedCandidates = new List<PersonModel>();

                foreach (var person in rtn)
                {
                    var race = races.FirstOrDefault( x => x.RaceK == person.RaceK );
                    if ( race is not null && race.PersTRaceKNavigations.Count > 1 )
                    {
                        person.PrimaryRace.CandidateCount = race.PersTRaceKNavigations.Count;
                        contestedCandidates.Add( person );
                    }
                }
                
                return contestedCandidates;
            }

            // Materializes the mapped sequence so the caller gets a list that does not depend on
            // the disposed context.
            return rtn.ToList();

        }

        /// <summary>
        /// Get people for a search phrase
        /// </summary>
        /// <param name="searchWords"></param>
        /// <param name="stateK"></param>
        /// <param name="includeProperties"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public async Task<IEnumerable<PersonModel>> FindPeople(string searchWords, string stateK, string includeProperties = "", int maxRecords = 2000)
        {
            // maxRecords is an int, so it is formatted into the SQL text directly; the state and
            // search words go in as SqlParameter values.
            var sqlQuery = $"select top {maxRecords} * from PersT p";

            // Parameter names use the list's current count, so they stay unique whether or not
            // @stateK was added. The " where 1 = 1" form lets each word clause start with " and ".
            var sqlParameters = new List<object>();

            // Kind of a  "search" / "where":
            var where = stateK == null ? " where 1 = 1" : " where p.StateK = @stateK" ;

            if (stateK != null)
            {
                sqlParameters.Add( new SqlParameter( "@stateK", stateK ) );
            }

            // Example: stateK "TX" and "john smith" give @word1 = "john*" and @word2 = "smith*"
            // (each wrapped in double quotes), producing two CONTAINS clauses over all full-text
            // indexed columns of PersT. Quoted terms ending in * are prefix searches, so both
            // words must begin some indexed word. With stateK null, naming starts at @word0.
            var words = searchWords.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );

            foreach (var word in words)
            {
                var parameterName = "@word" + sqlParameters.Count;
                where += " and contains(p.*, " + parameterName + ") ";
                sqlParameters.Add( new SqlParameter( parameterName, "\"" + word + "*\"" ) );
            }

            await using var context = DbContextFactory.NewContext<VGContext>();

            // Rows come back ordered by LastFirst, and the Include calls below are composed on top
            // of the raw SQL query.
            IQueryable<PersT>? query = context.PersTs.FromSqlRaw( sqlQuery + where + " order by p.LastFirst", sqlParameters.ToArray() );

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty.Trim());
                }
            }

            var people = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<IEnumerable<PersonModel>>( people );

        }

        public async Task<IEnumerable<PersonModel>> GetPeopleWithAuthorizationItem(int authorizationItemK, string includeProperties = "")
        {
            await using var context = DbContextFactory.NewContext<VGContext>();

            // Keeps a person who holds any role whose authorization items include either the
            // requested item or RoleNameStateChair, so holders of a role with the state-chair item
            // are returned for every item asked for.
            IQueryable<PersT> query = from p in context.PersTs
                where (from r in context.PersAuthorizationRoleRs
                    where r.PersK == p.PersK 
                          && r.AuthorizationRoleKNavigation.AuthorizationTs.Any(a => a.AuthorizationItemK == AuthorizationItemModel.RoleNameStateChair || a.AuthorizationItemK == authorizationItemK )
                    select r).Any()
                select p;

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty.Trim());
                }
            }

            var people = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<IEnumerable<PersonModel>>(people);
        }

        /// <summary>
        /// Get a single person by persk
        /// </summary>
        /// <param name="persK"></param>
        /// <returns></returns>
        public async Task<PersonModel> GetByID(int persK)
        {
            // Delegates the lookup to GetPersTByID, shared with GetSignedInProfile, and maps the
            // entity it returns.
            var entity = await GetPersTByID(persK);

            return _mapper.Map<PersonModel>(entity);
        }

        /// <summary>
        /// Get a single person, by email address
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public async Task<PersonModel> GetByEmail(string emailAddress)
        {
            // Delegates the lookup to GetPersTByEmail in this partial class and maps its result.
            var entity = await GetPersTByEmail(emailAddress);

            return _mapper.Map<PersonModel>(entity);
        }

        /// <summary>
        /// Each read of this static property opens and disposes a new context synchronously to ask
        /// it for its database name.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                using var context = DbContextFactory.NewContext<VGContext>();

                return context.DatabaseName();
            }
        }

        /// <summary>
        /// A very fast way to get basic information for a person, by the email address that was passed in
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public async Task<PersonModel> GetSimpleByEmail(string emailAddress)
        {
            await using var context = DbContextFactory.NewContext<VGContext>();

            // Matches Email exactly and loads only addresses and URL types with their URL type
            // details. SingleOrDefaultAsync returns null for no match and throws if more than one
            // person has this email.
            var entity = await context.PersTs!
                .AsNoTracking()
                .Where(p => p.Email == emailAddress)
                .Include(x => x.AddrTs)
                .Include(x => x.PersUrlTypeRs)
                .ThenInclude(u => u.UrlTypeKNavigation)
                .SingleOrDefaultAsync();

            return _mapper.Map<PersonModel>(entity);
        }
    }
}
