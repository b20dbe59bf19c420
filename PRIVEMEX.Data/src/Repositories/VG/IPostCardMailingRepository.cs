/*
 * Declares storage for six postcard record kinds: creatives, landing pages, premiums, premium
 * types, mailing addresses and PostcardPagenamModel. Each kind can be read in sync or async form
 * through an optional list of predicates over its database type. Four of them also have sync and
 * async upsert and async delete. Premium types are read-only here, and mailing addresses change
 * only through the bulk update and the create call.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IPostCardMailingRepository
    {
        /// <summary>
        /// This is the only write path for existing mailing address models, and it takes a whole
        /// batch at once.
        /// </summary>
        Task BulkUpdateAsync(IEnumerable<PostCardMailingAddressModel> entitiesToUpdate);
        /// <summary>
        /// Both date arguments are DateTime, so passing asOfDate and createdDate in the wrong order
        /// still compiles.
        /// </summary>
        Task CreatePostCardMailingAddresses(int creatorK, DateTime asOfDate, DateTime createdDate);
        Task DeleteAsync(PostCardCreativeModel entityToDelete);
        Task DeleteAsync(PostCardLandingPageModel entityToDelete);
        Task DeleteAsync(PostCardPremiumModel entityToDelete);
        Task DeleteAsync(PostcardPagenamModel entityToDelete);
        /// <summary>
        /// These six Get overloads differ only in the predicate entity type. Since filterList
        /// defaults to null, a call with no arguments or with a bare null is ambiguous, so callers
        /// must pass a typed list; the same holds for the GetAsync overloads below.
        /// </summary>
        IEnumerable<PostCardCreativeModel> Get(List<Expression<Func<PostCardCreativeT, bool>>>? filterList = null, string includeProperties = "");
        IEnumerable<PostCardLandingPageModel> Get(List<Expression<Func<PostCardLandingPageT, bool>>>? filterList = null, string includeProperties = "");
        IEnumerable<PostCardPremiumModel> Get(List<Expression<Func<PostCardPremiumT, bool>>>? filterList = null, string includeProperties = "");
        IEnumerable<PostCardPremiumTypeModel> Get(List<Expression<Func<PostCardPremiumTypeN, bool>>>? filterList = null, string includeProperties = "");
        IEnumerable<PostCardMailingAddressModel> Get(List<Expression<Func<PostCardMailingAddressT, bool>>>? filterList = null, string includeProperties = "");
        IEnumerable<PostcardPagenamModel> Get(List<Expression<Func<PostcardPagenamN, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostCardCreativeModel>> GetAsync(List<Expression<Func<PostCardCreativeT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostCardLandingPageModel>> GetAsync(List<Expression<Func<PostCardLandingPageT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostCardPremiumModel>> GetAsync(List<Expression<Func<PostCardPremiumT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostCardPremiumTypeModel>> GetAsync(List<Expression<Func<PostCardPremiumTypeN, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostCardMailingAddressModel>> GetAsync(List<Expression<Func<PostCardMailingAddressT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<PostcardPagenamModel>> GetAsync(List<Expression<Func<PostcardPagenamN, bool>>>? filterList = null, string includeProperties = "");
        /// <summary>
        /// These synchronous upserts return void, and their async counterparts below cover the same
        /// four kinds.
        /// </summary>
        void Upsert(PostCardCreativeModel entityToUpsert);
        void Upsert(PostCardLandingPageModel entityToUpsert);
        void Upsert(PostCardPremiumModel entityToUpsert);
        void Upsert(PostcardPagenamModel entityToUpsert);
        Task UpsertAsync(PostCardCreativeModel entityToUpsert);
        Task UpsertAsync(PostCardLandingPageModel entityToUpsert);
        Task UpsertAsync(PostCardPremiumModel entityToUpsert);
        Task UpsertAsync(PostcardPagenamModel entityToUpsert);
    }
}
