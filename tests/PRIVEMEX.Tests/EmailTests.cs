/*
 * These tests cover the email path: event-driven sends queued in the email log, template selection
 * by event, person kind and send target, and the log repository's upserts and deletes. Templates
 * are stored directly through a VGContext, because the repository has no insert. Any substitution
 * code the templates use is added there as well, and the code lookup is reloaded before the email
 * service is resolved. Senders and subjects carry a random GUID so that log queries match only the
 * current test's rows.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgLogs;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs;
using PRIVEMEX.Libs.Services;
using Xunit;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Tests;

public class EmailTests
{
    /// <summary>
    /// Stores a template (the repository has no insert) under the automatic-notices category.
    /// </summary>
    private static EmailTemplateT AddTemplate(Event eventK, EmailIfPersIs persIs, EmailSendTo sendTo, string subj)
    {
        // The provider is read only so that the test host is built before the context factory is
        // used.
        _ = TestHost.Provider;
        using var vg = DbContextFactory.NewContext<VGContext>();
        // The category, person-kind and target keys are stored as one-character strings made from
        // each enum's char value.
        var category = ((char)EmailCategory.AutomaticNotices).ToString();
        var template = new EmailTemplateT
        {
            Text = subj, Subj = subj, Body = "Body of " + subj, EmailCatK = category, EventK = (int)eventK,
            IfPersIsK = ((char)persIs).ToString(), SendToK = ((char)sendTo).ToString(),
        };
        vg.EmailTemplateTs.Add(template);
        vg.SaveChanges();
        return template;
    }

    [Fact]
    public async Task SubscriberEventsQueueTheirTemplatedEmailsInTheLog()
    {
        var sender = $"sender-{Guid.NewGuid():N}@example.org";
        AddTemplate(Event.Voter_ApplySignup, EmailIfPersIs.NotApplicable, EmailSendTo.NotApplicable, "Please confirm " + sender);
        var withLink = AddTemplate(Event.Voter_ConfirmUpdate, EmailIfPersIs.NotApplicable, EmailSendTo.NotApplicable, "Update confirmed " + sender);
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // The second template's body is replaced with the substitution code, so the queued
            // body can show how the code is expanded.
            vg.EmailTemplateTs.Find(withLink.EmailTemplateK).Body = "See [[voterguide-link]]";
            // The code row is added only if absent, because the database is shared across runs.
            if (vg.EmailSubsCodeNs.Find("[[voterguide-link]]") is null)
                vg.EmailSubsCodeNs.Add(new EmailSubsCodeN { CodeK = "[[voterguide-link]]", TypeK = ((char)EmailSubsType.Voter).ToString(), PropertyName = "", Text = "Voter guide link" });
            vg.SaveChanges();
        }
        using var scope = TestHost.Provider.CreateScope();
        // The substitution codes are reloaded so that a code added just above is known when the
        // service expands bodies.
        scope.Get<ILookupService>().LoadLookup(LookupType.EmailSubstitutionCodes);
        var emailService = scope.Get<IEmailService>();

        // The first event passes an empty base URL, and its body has no code, so the body is
        // queued exactly as stored.
        await emailService.SendFromEvent(Event.Voter_ApplySignup, "", sender,
            new EmailListSubscriberModel { EmailListSubscriberK = 71, EmailAddress = "ann@example.org", FirstName = "Ann" }, null);
        await emailService.SendFromEvent(Event.Voter_ConfirmUpdate, "https://vg.example", sender,
            new EmailListSubscriberModel { EmailListSubscriberK = 72, EmailAddress = "bob@example.org", FirstName = "Bob", FullAddress = "1 Main St" }, null);

        // The include path loads each log's recipients and their recipient logs, which the last
        // assertions read.
        var queued = (await scope.Get<IEmailLogRepository>().GetAsync(
                new List<Expression<Func<EmailLogT, bool>>> { x => x.FromAddr == sender }, "EmailRecipientTs.EmailRecipientLogTs"))
            .OrderBy(x => x.EmailLogK).ToList();
        Assert.Equal(new[] { "Please confirm " + sender, "Update confirmed " + sender }, queued.Select(x => x.Subject));
        Assert.Equal("Body of Please confirm " + sender, queued[0].Body);
        // The code expands to a link to the given base URL with the subscriber's full address as a
        // form-encoded query, with spaces turned into '+'.
        Assert.Contains("href=\"https://vg.example/teltanix?Address=1+Main+St\"", queued[1].Body);
        Assert.All(queued, x => Assert.Equal("In Queue", x.EmailStatus));
        Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, queued.Select(x => x.EmailRecipients.Single().EmailAddr));
        // Each recipient keeps the EmailListSubscriberK of the subscriber it was sent for.
        Assert.Equal(new int?[] { 71, 72 }, queued.Select(x => x.EmailRecipients.Single().EmailListSubscriberK));
        Assert.All(queued, x => Assert.Equal(EmailEvent.Queued, x.EmailRecipients.Single().EmailRecipientLogs.Single().EmailEventK));
    }

    [Fact]
    public async Task TemplatesArePickedByPersonKindAndTargetThenUpdatedAndDeleted()
    {
        var toStaff = AddTemplate(Event.Impersonate_Begin, EmailIfPersIs.Staff, EmailSendTo.Person, "To staff");
        // Both templates share an event but differ in person kind and target, so the lookups below
        // pick between them.
        var toCoordinator = AddTemplate(Event.Impersonate_Begin, EmailIfPersIs.Either, EmailSendTo.VolunteerCoordinator, "To coordinator");
        using var scope = TestHost.Provider.CreateScope();
        var templates = scope.Get<IEmailTemplateRepository>();

        Assert.Equal(toStaff.EmailTemplateK, (await templates.GetEmailTemplate(Event.Impersonate_Begin, EmailIfPersIs.Staff, EmailSendTo.Person)).EmailTemplateK);
        Assert.Equal(nameof(EmailCategory.AutomaticNotices), (await templates.GetEmailTemplate(Event.Impersonate_Begin, EmailIfPersIs.Staff, EmailSendTo.Person)).EmailCategory?.Text);
        // The default target takes any template but the coordinator's.
        Assert.Equal(toStaff.EmailTemplateK, (await templates.GetEmailTemplate(Event.Impersonate_Begin, EmailIfPersIs.Staff)).EmailTemplateK);
        // A candidate with the Person target finds neither template: the staff template is for
        // staff only, and the Either template targets the coordinator.
        Assert.Null(await templates.GetEmailTemplate(Event.Impersonate_Begin, EmailIfPersIs.Candidate, EmailSendTo.Person));
        Assert.Equal(toCoordinator.EmailTemplateK, (await templates.GetEmailTemplate(Event.Impersonate_Begin, EmailIfPersIs.Candidate, EmailSendTo.VolunteerCoordinator)).EmailTemplateK);

        var model = await templates.GetByID(toStaff.EmailTemplateK);
        model.Subj = "To staff, changed";
        // Update returns the stored model, and a fresh GetByID confirms that the change was saved.
        Assert.Equal("To staff, changed", (await templates.Update(model)).Subj);
        Assert.Equal("To staff, changed", (await templates.GetByID(toStaff.EmailTemplateK)).Subj);
        model.EmailTemplateK = -1;
        // A key with no stored row makes Update return null instead of throwing.
        Assert.Null(await templates.Update(model));

        // Only a person with the delete right may delete an unused custom template.
        var unused = new EmailTemplateModel { EmailCatK = "C" };
        // The deleter holds one role whose authorization grants the template-delete item at
        // read-write access.
        var deleter = new PersonModel { AuthorizationRoles = [new() { AuthorizationRole = new() { Authorizations = [new() { AuthorizationItem = new() { AuthorizationItemK = (int)AuthorizationItem.SETUP_EmailTemplates_Delete }, AccessLevelK = (int)AccessLevel.RW }] } }] };
        Assert.False(EmailTemplateUtil.CanDeleteTemplate(new PersonModel(), unused));
        Assert.True(EmailTemplateUtil.CanDeleteTemplate(deleter, unused));

        templates.Delete(toCoordinator.EmailTemplateK);
        Assert.Null(await templates.GetByID(toCoordinator.EmailTemplateK));
        // Deleting one template by key leaves the other template for the same event in place.
        Assert.NotNull(await templates.GetByID(toStaff.EmailTemplateK));
    }

    [Fact]
    public async Task EmailLogUpsertInsertsThenUpdatesAndEachDeleteRemovesItsOwnRow()
    {
        using var scope = TestHost.Provider.CreateScope();
        var logs = scope.Get<IEmailLogRepository>();
        var from = $"log-{Guid.NewGuid():N}@example.org";
        var log = new EmailLogModel { FromAddr = from, Subject = "S", Body = "B", SendNotEarlierThan = DateTime.UtcNow };
        log.EmailRecipients.Add(new EmailRecipientModel { EmailAddr = "to@example.org", EmailRecipientTypeK = "To" });

        // The first upsert inserts the log with its recipient and writes the generated EmailLogK
        // back onto the model.
        await logs.UpsertAsync(log);
        Assert.True(log.EmailLogK > 0);
        var stored = await logs.GetByIDAsync(log.EmailLogK);
        Assert.Equal("to@example.org", stored.EmailRecipients.Single().EmailAddr);
        stored.EmailSent = 2;
        stored.EmailRecipients.Clear();
        await logs.UpsertAsync(stored);
        // With EmailSent set to 2, the stored log reports the status "Sent".
        Assert.Equal("Sent", logs.GetByID(log.EmailLogK).EmailStatus);

        var eventLog = new EmailEventLogModel { EmailAddress = from, EmailEventK = EmailEvent.Delivered, EmailEventDate = DateTime.UtcNow, EmailLogK = log.EmailLogK };
        // The event log points at the email log by EmailLogK and gets its own key from the upsert.
        await logs.UpsertAsync(eventLog);
        var readEvent = await logs.GetEmailEventLogByIDAsync(eventLog.EmailEventLogK);
        Assert.Equal(EmailEvent.Delivered, readEvent.EmailEventK);
        Assert.Equal(log.EmailLogK, readEvent.EmailLogK);
        var testAddress = new EmailTestAddressModel { EmailAddress = from, IsActive = true };
        await logs.UpsertAsync(testAddress);

        logs.Delete(eventLog);
        logs.Delete(testAddress);
        Assert.Null(await logs.GetEmailEventLogByIDAsync(eventLog.EmailEventLogK));
        Assert.Null(await logs.GetTestEmailByIDAsync(testAddress.EmailTestAddressK));
        // Deleting the event log and the test address leaves the email log they refer to
        // untouched.
        Assert.NotNull(await logs.GetByIDAsync(log.EmailLogK));

        logs.Delete(log);
        Assert.Null(await logs.GetByIDAsync(log.EmailLogK));
        // A key that matches no log gives null.
        Assert.Null(await logs.GetByIDAsync(-1));
    }
}
