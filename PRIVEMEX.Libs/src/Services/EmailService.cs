using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgLogs;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Libs.Services
{
    /// <summary>
    /// Builds templated notification emails for an event and records each one in the email log and
    /// the person's activity history.
    /// </summary>
    public class EmailService : IEmailService
    {
        private readonly IPersRepository _persRepository;
        private readonly ISingletonRepository _singletonRepository;
        private readonly ILookupService _lookupService;
        private readonly IEmailTemplateRepository _emailTemplateRepository;
        private readonly IEmailLogRepository _emailLogRepository;

        public EmailService(IPersRepository persRepository,
            ISingletonRepository singletonRepository,
            ILookupService lookupService,
            IEmailTemplateRepository emailTemplateRepository,
            IEmailLogRepository emailLogRepository)
        {
            this._persRepository = persRepository;
            this._singletonRepository = singletonRepository;
            this._lookupService = lookupService;
            this._emailTemplateRepository = emailTemplateRepository;
            this._emailLogRepository = emailLogRepository;
            SubstitutionCodesUtil.Configure(lookupService);
        }

        /// <summary>
        /// Builds an email log entry from a template without saving or logging it; the caller
        /// decides when to send.
        /// </summary>
        public async Task<EmailLogModel?> CreateEmailLogItemFromTemplate(
            EmailTemplateModel? template, 
            string siteUrl, 
            PersonModel signedIn, 
            PersonModel sender, 
            PersonModel recipient, 
            PersonModel? staffContact, 
            TrainingModel? trainingT, 
            PartnerModel? partnerT, 
            ElectionModel? election)
        {
            // A missing template means no email is configured for this case, so the caller gets
            // null rather than an exception.
            if (template == null)
            {
                return null;
            }

            // Text replacement in subject and body
            string subject = await SubstitutionCodesUtil.Substitute(template.Subj, siteUrl, sender, recipient, staffContact, trainingT, partnerT);
            // Unlike the subject, the body also receives the election, so election codes resolve
            // only in the body.
            string body =
                await SubstitutionCodesUtil.Substitute(template.Body, siteUrl, sender, recipient, staffContact,
                    trainingT, partnerT, election);

            // Templates without a category are filed as "One Off".
            var category = template?.EmailCategory?.Text ?? "One Off";
            // SendNotEarlierThan is now and EmailSent is 0, so the entry is queued for immediate
            // sending rather than marked as sent.
            var emailLog = new EmailLogModel() { FromAddr = sender.Email, PersK = sender.PersK, Subject = subject, Body = body, SendNotEarlierThan = DateTime.UtcNow, EmailSent = 0, Category = category };
            emailLog.EmailRecipients.Add(new EmailRecipientModel()
            {
                EmailAddr = recipient.Email, PersK = recipient.PersK, EmailRecipientTypeK = "To",
                EmailRecipientLogs = new List<EmailRecipientLogModel>()
                {
                    new EmailRecipientLogModel() { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                }
            });

            // A person with a separate address for duplicate notices gets a CC copy under the same
            // PersK as the To recipient.
            if (!recipient.EmailDupNotices.IsNullOrEmpty())
            {
                emailLog.EmailRecipients.Add(new EmailRecipientModel()
                {
                    EmailAddr = recipient.EmailDupNotices, PersK = recipient.PersK, EmailRecipientTypeK = "CC",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>()
                    {
                        new EmailRecipientLogModel() { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                    }
                });
            }

            return emailLog;
        }

        /// <summary>
        /// Only for events that have a template with IfPersIs=null and SendTo=null
        /// </summary>
        public async Task SendFromEvent(Event eventK, string siteUrl, string sender, EmailListSubscriberModel voter,
            PartnerModel? partnerT)
        {
            // The sender here is a bare address rather than a person, so an empty string is
            // rejected as if it were null.
            if (string.IsNullOrEmpty(sender))
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // eventConfig is a model that matches a row in the DB Event table and translates Event to either to a 3-p8code (friendly) or a number (compatible with DB)
            var eventConfig = _lookupService.Events.SingleOrDefault(e => e.EventK == (int)eventK);
            if (eventConfig == null)
            {
                throw new ArgumentNullException($"ERROR. Please report the following tech info: In SendFromEvent() Invalid eventK {eventK}", nameof(eventK));
            }

            try
            {
                string friendlyCode = eventK.ToString();
                // Only templates with no IfPersIs and no SendTo match, which is the rule the
                // summary above states.
                var template = await _emailTemplateRepository.GetEmailTemplate(eventK, EmailIfPersIs.NotApplicable, EmailSendTo.NotApplicable);
                if (template == null)
                {
                    // No matching template means the event sends nothing to subscribers.
                    return;
                }

                // Text replacement in subject and body
                string subject = await SubstitutionCodesUtil.Substitute(template.Subj, siteUrl, voter, partnerT);
                string body = await SubstitutionCodesUtil.Substitute(template.Body, siteUrl, voter, partnerT);
                var category = template?.EmailCategory?.Text ?? "One Off";

                // The entry carries no PersK for the sender because only an address is known.
                var emailLog = new EmailLogModel()
                {
                    FromAddr = sender, Subject = subject, Body = body, SendNotEarlierThan = DateTime.UtcNow,
                    EmailSent = 0, Category = category
                };
                // The subscriber is identified by EmailListSubscriberK rather than PersK, since a
                // subscriber need not be a person record.
                emailLog.EmailRecipients.Add(new EmailRecipientModel()
                {
                    EmailAddr = voter.EmailAddress, EmailListSubscriberK = voter.EmailListSubscriberK,
                    EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>()
                    {
                        new EmailRecipientLogModel() { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                    }
                });
                await SendAndLogAsync(eventK, 0, 0, "", emailLog);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed so an email problem never fails the event that
                // triggered it.
                Log.SimpleError(ex);
            }
        }

        /// <summary>
        /// Main SendFromEvent() - Only for events that have a template with SendToVolunteerCoordinator or SendToPerson
        /// </summary>
        public async Task SendFromEvent(Event eventK, string siteUrl, PersonModel signedIn, PersonModel sender, PersonModel recipient, PersonModel staffContact, TrainingModel? trainingT = null, PartnerModel? partnerT=null)
        {
            // Only the sender is checked; signedIn and recipient are used with null-conditional
            // access further down.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // eventConfig is a model that matches a row in the DB Event table and translates Event to either to a 3-p8code (friendly) or a number (compatible with DB)
            var eventConfig = _lookupService.Events.SingleOrDefault(e => e.EventK == (int)eventK);
            if (eventConfig == null)
            {
                throw new ArgumentNullException($"ERROR. Please report the following tech info: In SendFromEvent() Invalid eventK {eventK}", nameof(eventK));
            }

            // The three sections run in order and each sends only if its own template exists, so
            // one event can produce up to three emails.
            try
            {
                // IfPersIs picks a template for the recipient's kind of volunteer, falling back to
                // the generic one.
                EmailIfPersIs ifPersIs = recipient.IfPersIs(); // look for specific template (given the kind of volunteer) or generic one (did not specify doula,so)

                // Look for template from event section 1 of 3
                // if the email is to a staff member (TO:PERSON), let the Volunteer Coordinator know
                await SendToVolunteerCoordinator(eventK, siteUrl, signedIn, sender, recipient, staffContact, trainingT, partnerT, ifPersIs);

                // Look for template from event section 2 of 3
                // If the email is to a volunteer (TO:VOLUNTEER or TO:VOLUNTEER COORDINATOR or TO:STAFF), CC a staff member
                await SendToPRIVEMEXContact(eventK, siteUrl, signedIn, sender, recipient, staffContact, trainingT, partnerT, ifPersIs);

                // Look for template from event section 3 of 3
                // Send email to person
                await SendToPerson(eventK, siteUrl, signedIn, sender, recipient, staffContact, trainingT, partnerT,
                    ifPersIs);
            }
            catch (Exception ex)
            {
                // Any failure in one section stops the later sections, and the error is logged
                // instead of reaching the caller.
                Log.SimpleError(ex);
            }
        }


        /// <summary>
        /// Send to Person
        /// </summary>
        private async Task SendToPerson(EmailTemplateModel? template, Event eventK, string siteUrl, PersonModel signedIn, PersonModel sender, PersonModel recipient, PersonModel staffContact, TrainingModel? trainingT, PartnerModel? partnerT)
        {
            if (template == null)
            {
                return;
            }

            // Text replacement in subject and body
            string subject = await SubstitutionCodesUtil.Substitute(template.Subj, siteUrl, sender, recipient, staffContact, trainingT, partnerT);
            string body =
                await SubstitutionCodesUtil.Substitute(template.Body, siteUrl, sender, recipient, staffContact,
                    trainingT, partnerT);
            var category = template?.EmailCategory?.Text ?? "One Off";
            var emailLog = new EmailLogModel()
                { FromAddr = sender.Email, PersK = sender.PersK, Subject = subject, Body = body, SendNotEarlierThan = DateTime.UtcNow, EmailSent = 0, Category = category };
            // Replaces the recipient list outright, so this email has exactly one To recipient and
            // no duplicate-notice CC.
            emailLog.EmailRecipients = new List<EmailRecipientModel>()
            {
                new EmailRecipientModel()
                {
                    EmailAddr = recipient.Email, PersK = recipient.PersK, EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>()
                    {
                        new EmailRecipientLogModel() { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                    }
                }
            };
            // Send email and log the event in the person's history
            await SendAndLogAsync(eventK, signedIn?.PersK ?? 0, recipient?.PersK ?? 0, "", emailLog);
        }

        /// <summary>
        /// Look for template from event section 3 of 3
        /// Send email to person
        /// </summary>
        private async Task SendToPerson(Event eventK, string siteUrl, PersonModel signedIn, PersonModel sender, PersonModel recipient, PersonModel staffContact, TrainingModel? trainingT, PartnerModel? partnerT,
            EmailIfPersIs ifPersIs)
        {

            var template = await _emailTemplateRepository.GetEmailTemplate(eventK, ifPersIs, EmailSendTo.Person);
            if (template == null)
            {
                return;
            }

            await SendToPerson(template, eventK, siteUrl, signedIn, sender, recipient, staffContact, trainingT, partnerT);
        }

        /// <summary>
        /// If the email is to a volunteer (TO:VOLUNTEER or TO:VOLUNTEER COORDINATOR or TO:STAFF), CC a staff member
        /// </summary>
        private async Task SendToPRIVEMEXContact(Event eventK, string siteUrl, PersonModel signedIn, PersonModel sender, PersonModel recipient, PersonModel staffContact, TrainingModel? trainingT,
            PartnerModel? partnerT, EmailIfPersIs ifPersIs)
        {
            var template = await _emailTemplateRepository.GetEmailTemplate(eventK, ifPersIs, EmailSendTo.PersonsPRIVEMEXContact);
            if (template != null)
            {
                // A contact with PersK below 1 counts as missing, and the recipient's staff
                // contact is looked up, using the volunteer coordinator.
                if (staffContact == null || staffContact.PersK < 1)
                {
                    staffContact = await _persRepository.GetStaffContact(recipient, await _singletonRepository.VolunteerCoordinator());
                }

                // If no contact can be found even after the lookup, the email is skipped silently.
                if (staffContact != null && staffContact.PersK > 0)
                {
                    // Text replacement in subject and body
                    string subject = await SubstitutionCodesUtil.Substitute(template.Subj, siteUrl, sender, recipient, staffContact, trainingT, partnerT);
                    string body =
                        await SubstitutionCodesUtil.Substitute(template.Body, siteUrl, sender, recipient, staffContact,
                            trainingT, partnerT);

                    var category = template?.EmailCategory?.Text ?? "One Off";
                    var emailLog = new EmailLogModel()
                    {
                        FromAddr = sender.Email, PersK = sender.PersK, Subject = subject, Body = body,
                        SendNotEarlierThan = DateTime.UtcNow, EmailSent = 0, Category = category
                    };
                    emailLog.EmailRecipients.Add(new EmailRecipientModel()
                    {
                        EmailAddr = staffContact.Email, PersK = staffContact.PersK, EmailRecipientTypeK = "To",
                        EmailRecipientLogs = new List<EmailRecipientLogModel>()
                        {
                            new EmailRecipientLogModel()
                                { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                        }
                    });
                    // Send email and log the event in the person's history
                    await SendAndLogAsync(eventK, signedIn?.PersK ?? 0, recipient?.PersK ?? 0,
                        "An email was sent to " + staffContact.FullName + " the contact for " + recipient.PersInfo,
                        emailLog);
                }
            }
        }

        /// <summary>
        /// If the email is to a staff member (TO:PERSON), let the Volunteer Coordinator know
        /// </summary>
        private async Task SendToVolunteerCoordinator(Event eventK, string siteUrl, PersonModel signedIn, PersonModel sender, PersonModel recipient, PersonModel? staffContact, TrainingModel? trainingT,
            PartnerModel? partnerT, EmailIfPersIs ifPersIs)
        {
            var template = await _emailTemplateRepository.GetEmailTemplate(eventK, ifPersIs, EmailSendTo.VolunteerCoordinator);
            if (template == null)
            {
                return;
            }

            // Text replacement in subject and body
            string subject = await SubstitutionCodesUtil.Substitute(template.Subj, siteUrl, sender, recipient, staffContact, trainingT, partnerT);
            string body = await SubstitutionCodesUtil.Substitute(template.Body, siteUrl, sender, recipient, staffContact, trainingT, partnerT);

            var category = template?.EmailCategory?.Text ?? "One Off";
            var emailLog = new EmailLogModel() { FromAddr = sender.Email, PersK = sender.PersK, Subject = subject, Body = body, SendNotEarlierThan = DateTime.UtcNow, EmailSent = 0, Category = category };
            // The coordinator is addressed only by the configured address, so the recipient row
            // has no PersK.
            emailLog.EmailRecipients.Add(new EmailRecipientModel()
                {
                    EmailAddr = _lookupService.Singleton.EmailVolunteerCoordinator, EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>()
                    {
                        new EmailRecipientLogModel() { EmailEventK = EmailEvent.Queued, EmailEventDate = DateTime.UtcNow }
                    }
                }
            );

            // Send email and log the event in the person's history
            await SendAndLogAsync(eventK, signedIn?.PersK ?? 0, recipient?.PersK ?? 0,
                "An email was sent to the Volunteer Coordinator email address " +
                _lookupService.Singleton.EmailVolunteerCoordinator + " for " + recipient.PersInfo, emailLog);
        }

        /// <summary>
        /// Sends the email and logs actions taken.
        /// </summary>
        public async Task<string> SendAndLogAsync(Event eventK, int signedInK, int recipientK, string logNote, EmailLogModel emailLog)
        {
            // If this email does not have an emailLogK, it will be assigned one on upsert
            await _emailLogRepository.UpsertAsync(emailLog);

            var emailRecipientTO = emailLog.EmailRecipients.FirstOrDefault(x => x.EmailRecipientTypeK == "To");
            var emailRecipientCC = emailLog.EmailRecipients.FirstOrDefault(x => x.EmailRecipientTypeK == "CC");
            // The history entry records only the first To and first CC address; when there is no
            // CC the text ends in an empty "CC:".
            Log.Event(signedInK, recipientK, eventK, $"{eventK.ToString()} Sent to {emailRecipientTO?.EmailAddr}<br>CC:{emailRecipientCC?.EmailAddr}<br>Subj: {emailLog.Subject}<br>{emailLog.Body}");

            if (!string.IsNullOrWhiteSpace(logNote))
            {
                // write a second detailed users log entry describing the additional email
                Log.Event(signedInK, recipientK, eventK, logNote);
            }

            // The return value is the model's string form, not a send status.
            return emailLog.ToString();
        }
    }
}
