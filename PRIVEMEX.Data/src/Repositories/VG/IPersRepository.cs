/*
 * Declares the person repository, the widest contract here. It covers person lookup and search,
 * authorization roles, questionnaire links, addresses, URL types, profile images, running-mate
 * links and staff contacts. Many members take a PersonModel and return a bare Task, grouped as
 * Load and Clear operations on one person's related data. Almost every member is async, and only
 * ElectionPublished is synchronous.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IPersRepository
    {
        /// <summary>
        /// A person can be deleted either by persK or by passing the model.
        /// </summary>
        Task Delete(int persK);
        Task Delete(PersonModel entityToDelete);
        Task<IEnumerable<PersonModel>> GetAsync(List<Expression<Func<PersT, bool>>>? filterList = null, string includeProperties = "");
        Task<PersonModel> GetSignedInProfile(int signedInPersK);
        /// <summary>
        /// Here maxRecords is nullable and defaults to null, whereas FindPeople below defaults its
        /// cap to 2000.
        /// </summary>
        Task<IEnumerable<PersonModel>> GetPeopleAsync(PeopleParameters parameters, string includeProperties = "", int? maxRecords = null);
        Task<IEnumerable<PersonModel>> FindPeople(string searchWords, string stateK, string includeProperties = "", int maxRecords = 2000);
        Task<IEnumerable<PersonModel>> GetPeopleWithAuthorizationItem(int authorizationItemK, string includeProperties = "");
        /// <summary>
        /// This and the other Load methods return no value, so the PersonModel passed in is the
        /// only handle they share with the caller.
        /// </summary>
        Task LoadAuthorizations(PersonModel entity);
        Task UpsertAuthorizationRoleLinkAsync(PersAuthorizationRoleLinkModel entityToUpsert);
        Task LoadPanelMembershipsAsync(PersonModel entity);
        /// <summary>
        /// Returns ScoreQuesT database rows directly for a canK instead of model types, as
        /// GetScoreCanTsForCandidateAsync does for ScoreCanT.
        /// </summary>
        Task<List<ScoreQuesT>> GetScoreQuesTsForCandidateAsync(int canK);
        Task LoadScoreQuesTsAsync(PersonModel entity);
        /// <summary>
        /// The Clear methods from here on each take a whole PersonModel and return no result.
        /// </summary>
        Task ClearScoreQuesTsAsync(PersonModel entity);
        Task<List<ScoreCanT>> GetScoreCanTsForCandidateAsync(int canK);
        Task LoadScoreCanTsAsync(PersonModel entity);
        Task ClearScoreCanTsAsync(PersonModel entity);
        Task ClearQuestionnaireAnnotationsAsync(PersonModel entity);
        Task ClearAllNotesForCandidateAsync(PersonModel entity);
        Task ClearAllQuestionnaireAnswersAsync(PersonModel entity);
        Task ClearPanelCommentsAsync(PersonModel entity);
        Task ClearVoteRatingsAsync(PersonModel entity);
        Task ClearVoteEndorsementsAsync(PersonModel entity);
        Task ClearPartnerGradeOverridesAsync(PersonModel entity);
        Task ClearPersURLTypeAsync(PersonModel entity);
        Task ClearPersSurveyAsync(PersonModel entity);
        Task ClearRunningMateAssignmentsAsync(PersonModel entity);
        Task ClearMostRecentlyViewedAsync(PersonModel entity);
        Task LoadSurveyQuesAnswer(PersonModel entity);
        Task LoadPanelMembersAsync(PersonModel entity);
        Task LoadPersUrlTypes(PersonModel entity);
        Task<PersonModel> GetByID(int persK);
        Task<PersonQuestionnaireLinkModel> GetQuestionnaireLinksByIDs(int persK, int surveyK);
        /// <summary>
        /// Insert and Update return a PersonModel, while UpdateSimple below returns nothing.
        /// </summary>
        Task<PersonModel> Insert(PersonModel entity);
        Task<PersonModel> Update(PersonModel entityToUpdate);
        Task UpdateSimple(PersonModel entityToUpdate);
        Task Upsert(PersonQuestionnaireLinkModel personQuestionnaireLink);
        /// <summary>
        /// Both overloads take a defaultContact alongside the person or the stateK.
        /// </summary>
        Task<PersonModel> GetStaffContact(PersonModel person, PersonModel defaultContact);
        Task<PersonModel> GetStaffContact(string stateK, PersonModel defaultContact);
        Task<DonorModel> GetDonor(int persK);
        Task<IEnumerable<PersonModel>> GetAdministrators();
        /// <summary>
        /// GetByEmail and GetSimpleByEmail share the same signature and differ only in name.
        /// </summary>
        Task<PersonModel> GetByEmail(string emailAddress);
        Task<PersonModel> GetSimpleByEmail(string emailAddress);
        Task<IEnumerable<PersonQuestionnaireLinkModel>> GetQuestionnaireLinks(PersonModel person);
        Task<string> GetPersFullNameByID(int persK);
        /// <summary>
        /// The only synchronous member here, returning a bool for one person.
        /// </summary>
        bool ElectionPublished(PersonModel workingOn);
        /// <summary>
        /// Takes a nullable canK, as IsCandidatePartnerEndorsed does.
        /// </summary>
        Task RemoveMeAsRunningMate(int? canK);
        Task UpsertProfileImage(ProfileImageModel entity);
        Task LoadProfileImage(PersonModel entity);
        /// <summary>
        /// The image query filters on PersProfileImageT and, like most queries here, takes an
        /// optional filter and an include string.
        /// </summary>
        Task<IEnumerable<ProfileImageModel>> GetProfileImageAsync(Expression<Func<PersProfileImageT, bool>> filter = null, string includeProperties = "");
        Task DeleteProfileImage(PersonModel entity);
        Task<string> GetProfileImageUrl(int persK);
        Task<List<string>> GetPhysicalAddressList(PersonModel entity);
        Task DeleteAuthorizationRole(PersAuthorizationRoleLinkModel entityToDelete);
        Task<IEnumerable<PersonModel>> GetPossibleStateContacts();
        Task<List<AddrModel>> GetPersonAddressesAsync(PersonModel entity);
        Task UpsertPersonAddressAsync(AddrModel entityToUpsert);
        Task DeletePersonAddressAsync(AddrModel entityToDelete);
        Task UpsertPersonUrlTypeLinksAsync(PersUrlTypeLinkModel entityToUpsert);
        Task DeletePersonUrlTypeLinksAsync(PersUrlTypeLinkModel entityToDelete);
        Task<List<PersonModel>> GetSameRaceCandidates(int raceK);
        /// <summary>
        /// All three arguments are int, so swapping primaryCanK, runningMateCanK or raceK still
        /// compiles; the order must match the parameter names.
        /// </summary>
        Task SetRunningMate(int primaryCanK, int runningMateCanK, int raceK);
        Task<bool> IsCandidatePartnerEndorsed(string partnerK, int? canK);
    }
}
