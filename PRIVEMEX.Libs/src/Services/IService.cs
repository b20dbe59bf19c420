/*
 * Declares two service contracts. One normalizes and caches addresses and converts between US
 * state names, abbreviations and state models. The other builds email log items from templates,
 * sends and logs them, or sends directly from an event.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Models.VgLogs;

namespace PRIVEMEX.Libs.Services
{
    public interface IAddressService
    {
        Task CacheAddressInformation(string searchAddress, NormalizedAddressModel normalizedAddress);
        NormalizedAddressModel GetNormalizedAddress(string address);

        string USStateAbbrevFromName(string stateName);
        USStateModel USStateFromAbbrev(string stateK);
        string USStateNameFromAbbrev(string stateK);
    }
}

namespace PRIVEMEX.Libs.Services
{
    public interface IEmailService
    {
        /// <summary>
        /// Returns a nullable log item, the same type as the nullable emailLog argument that
        /// SendAndLogAsync accepts.
        /// </summary>
        Task<EmailLogModel?> CreateEmailLogItemFromTemplate(EmailTemplateModel template, string siteUrl, PersonModel? signedIn,
            PersonModel sender, PersonModel recipient, PersonModel? staffContact, TrainingModel? trainingT, PartnerModel? partnerT, ElectionModel? election);

        Task<string?> SendAndLogAsync(DbEnums.Event eventK, int signedInK, int recipientK, string logNote, EmailLogModel? emailLog);

        Task SendFromEvent(DbEnums.Event eventK, string siteUrl, PersonModel? signedIn, PersonModel sender, PersonModel recipient,
            PersonModel? staffContact, TrainingModel? trainingT = null, PartnerModel? partnerT = null);
        /// <summary>
        /// Subscriber overload: the sender is a plain string rather than a person model.
        /// </summary>
        Task SendFromEvent(DbEnums.Event eventK, string siteUrl, string sender, EmailListSubscriberModel recipient, PartnerModel? partnerT);
    }
}
