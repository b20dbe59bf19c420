/*
 * Declares an asynchronous client contract for a remote service that stores organizations,
 * individuals and contacts. It also covers their custom fields, custom collections, addresses,
 * email lists and query options. Most lookups and updates return nullable results, so callers must
 * handle null.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Libs.Virtuous.Models;

namespace PRIVEMEX.Libs.Virtuous
{
    public interface IVirtuousApiService
    {
        /// <summary>
        /// These synchronous properties expose the same kinds of definitions that
        /// GetIndividualCustomFields, GetIndividualCustomCollections and GetContactCustomFields
        /// return asynchronously.
        /// </summary>
        List<VirtuousCustomFieldForObjects> IndividualCustomFields { get; }
        List<VirtuousCustomCollectionForIndividual> IndividualCustomCollections { get; }
        List<VirtuousCustomFieldForObjects> ContactCustomFields { get; }
        string BaseURL { get; }
        Task<IEnumerable<VirtuousOrganization>> GetOrganizations();
        Task<ResponseVirtuousIndividual?> FindIndividualById(int individualID);
        Task<ResponseVirtuousIndividual?> FindIndividualByEmail(string email);
        Task<ResponseVirtuousIndividual?> UpdateIndividual(ResponseVirtuousIndividual individual);
        Task<VirtuousCustomCollection?> UpdateCollectionForIndividual(ResponseVirtuousIndividual individual, int customCollectionID, RequestVirtuousCreateCollectionForIndividual data);
        Task<IEnumerable<VirtuousCustomFieldForObjects>> GetIndividualCustomFields();
        Task<IEnumerable<VirtuousCustomCollectionForIndividual>> GetIndividualCustomCollections();
        /// <summary>
        /// Paged query: skip is the number of records passed over and take is the page size, so the
        /// defaults return the first ten matches.
        /// </summary>
        Task<ResponseVirtuousGetIndividualQuery?> GetIndividuals(RequestVirtuousGetInvidualQuery requestCriteria, int skip = 0, int take = 10);
        Task<ResponseVirtuousContact?> FindContactByID(int contactID);
        Task<ResponseVirtuousContact?> FindContactByEmail(string email);
        Task<ResponseVirtuousContact?> UpdateContact(ResponseVirtuousContact contact);
        Task<IEnumerable<VirtuousCustomFieldForObjects>> GetContactCustomFields();
        /// <summary>
        /// Pages the same way as GetIndividuals, but wraps the result in VirtuousResponse instead
        /// of returning a nullable model.
        /// </summary>
        Task<VirtuousResponse<ResponseVirtuousGetFullContactQuery>> GetContacts(RequestVirtuousGetContactQuery requestCriteria, int skip = 0, int take = 10);
        Task<IEnumerable<VirtuousAddress>> GetContactAddresses(int contactID);
        Task UpdateContactAddress(int contactAddressID, RequestVirtuousContactAddress address);
        Task<VirtuousResponse<ResponseVirtuousCreateContactAddress>> CreateContactAddress(RequestVirtuousCreateContactAddress address);
        /// <summary>
        /// Returns a wrapped string rather than a contact model.
        /// </summary>
        Task<VirtuousResponse<string>> CreateContact(RequestVirtuousCreateContact newContact);
        Task<ResponseVirtuousEmailLists?> GetEmailLists();
        Task<ResponseVirtuousQueryOptions?> GetIndividualQueryOptions();
    }
}
