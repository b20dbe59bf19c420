/*
 * Integration tests that write signup forms, marketing events, CRM forms and postcard mailing rows
 * through their repositories and read them back. Each test resolves its repositories from a fresh
 * scope of the shared test host. Each test also marks its rows with random keys or texts from
 * Unique and filters its reads by those values, so runs against a shared database don't see each
 * other's rows. The postcard rows are built as a chain in dependency order, with each new key read
 * off the model after its upsert. One test seeds addresses directly through a context to check how
 * the bulk update treats stored and unknown rows.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class FormsTests
{
    /// <summary>
    /// Appends the first 10 hex digits of a new Guid in "N" form (32 digits, no hyphens), so
    /// Unique("sf") gives a 12-character value: sf followed by ten hex digits.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

    [Fact]
    public async Task FormsEventsAndPostcardsAreStoredAndReadBack()
    {
        // A new DI scope per test keeps services registered as scoped from being shared between
        // tests; disposing the scope at the end releases them.
        using var scope = TestHost.Provider.CreateScope();
        var signupForms = scope.Get<ISignupFormRepository>();
        var events = scope.Get<IMarketingEventRepository>();
        var crmForms = scope.Get<ICrmFormRepository>();
        var postcards = scope.Get<IPostCardMailingRepository>();

        var formK = Unique("sf");
        // Form keys are strings chosen by the caller, unlike CRM form and location keys, which the
        // tests read back from the model after the upsert.
        await signupForms.UpsertAsync(new SignupFormModel { SignupFormK = formK, Name = "Spring signup " + formK, ShowPhone = true });
        var springK = Unique("me");
        var fallK = Unique("me");
        // Both events point at the same form, so a filter on SignupFormK returns exactly these
        // two.
        await events.UpsertAsync(new MarketingEventModel { MarketingEventK = springK, Text = "Spring fair", SignupFormK = formK });
        await events.UpsertAsync(new MarketingEventModel { MarketingEventK = fallK, Text = "Fall fair", SignupFormK = formK });

        var read = await events.GetAsync(x => x.SignupFormK == formK);
        // The texts are sorted before comparing, so the order GetAsync returns doesn't matter;
        // "Fall fair" sorts before "Spring fair".
        Assert.Equal(new[] { "Fall fair", "Spring fair" }, read.Select(x => x.Text).OrderBy(x => x));
        var spring = await events.GetByIDAsync(springK);
        // GetByIDAsync is expected to fill the SignupForm navigation; the name proves the event
        // was joined to the form upserted above.
        Assert.Equal("Spring signup " + formK, spring.SignupForm.Name);
        Assert.True((await signupForms.GetByIDAsync(formK)).ShowPhone);

        var widget = Unique("w");
        var first = new CrmFormModel { Year = "2026", Title = "Volunteer", WidgetID = widget, FormID = "F1" };
        var second = new CrmFormModel { Year = "2026", Title = "Donate", WidgetID = widget, FormID = "F2" };
        await crmForms.UpsertAsync(first);
        await crmForms.UpsertAsync(second);
        // This repository's GetAsync takes a list of filter expressions rather than a single one;
        // here one filter on the shared widget ID selects both forms.
        var crm = await crmForms.GetAsync(new List<Expression<Func<CrmFormT, bool>>> { x => x.WidgetID == widget });
        // Sorting by CrmFormK puts Volunteer first only if keys are handed out in insert order,
        // which this assertion relies on.
        Assert.Equal(new[] { "Volunteer", "Donate" }, crm.OrderBy(x => x.CrmFormK).Select(x => x.Title));

        var pageName = new PostcardPagenamModel { Text = Unique("pn"), IsActive = true };
        // The rows are stored in dependency order: first the page name and the premium, then the
        // landing page, which needs the premium's key, then the creative, which needs both keys.
        // Each key is read off the model, so the upsert must write the new key back.
        await postcards.UpsertAsync(pageName);
        var premium = new PostCardPremiumModel { Text = "Sticker", ReplacementValue = "[[sticker]]", Html = "<b>sticker</b>", IsActive = true };
        await postcards.UpsertAsync(premium);
        var landing = new PostCardLandingPageModel
        {
            Text = "Landing", PageHeading = "H", PageBlurb = "B", PopupHeading = "PH", PopupBlurb = "PB", PopupButtonText = "Go",
            PostCardPremiumK = premium.PostCardPremiumK, IsActive = true,
        };
        await postcards.UpsertAsync(landing);
        var creative = new PostCardCreativeModel
        {
            Text = "Creative", PostcardPagenamK = pageName.PostcardPagenamK, PostCardLandingPageK = landing.PostCardLandingPageK,
            MailingDate = new DateTime(2026, 10, 1), IsActive = true, CreatedBy = 5,
        };
        await postcards.UpsertAsync(creative);

        // The include string is a comma-separated list of navigation paths, with a dot for the
        // premium nested under the landing page. These loaded rows are what PageName,
        // LandingPageName and PremiumName are checked against.
        var readCreative = (await postcards.GetAsync(new List<Expression<Func<PostCardCreativeT, bool>>> { x => x.PostCardCreativeK == creative.PostCardCreativeK },
            "PostcardPagenamKNavigation,PostCardLandingPageKNavigation.PostCardPremiumKNavigation")).Single();
        Assert.Equal(pageName.Text, readCreative.PageName);
        Assert.Equal("Landing", readCreative.LandingPageName);
        Assert.Equal("Sticker", readCreative.PremiumName);
    }

    [Fact]
    public async Task CrmFormUpsertStampsNewFormsUpdatesStoredOnesAndDeletes()
    {
        using var scope = TestHost.Provider.CreateScope();
        var crmForms = scope.Get<ICrmFormRepository>();
        // No key is set, so the first upsert has to insert.
        var form = new CrmFormModel { Year = "2025", Title = "Survey", WidgetID = Unique("w"), FormID = "F" };

        await crmForms.UpsertAsync(form);
        // The upsert writes the new database key back into the same model object.
        Assert.True(form.CrmFormK > 0);
        var stored = await crmForms.GetByIDAsync(form.CrmFormK);
        // Edition was never set, yet it reads back as an empty string, and CreationDate is
        // expected within the last five minutes of UTC time, so the insert fills both.
        Assert.Equal("", stored.Edition);
        Assert.True(stored.CreationDate > DateTime.UtcNow.AddMinutes(-5));

        stored.Title = "Survey 2";
        // Upserting a model whose key is already stored updates that row instead of adding
        // another, and the key on the model stays the same.
        await crmForms.UpsertAsync(stored);
        Assert.Equal(form.CrmFormK, stored.CrmFormK);
        // The synchronous GetByID reads the same row as the async form.
        Assert.Equal("Survey 2", crmForms.GetByID(form.CrmFormK).Title);

        crmForms.Delete(stored);
        Assert.Null(await crmForms.GetByIDAsync(form.CrmFormK));
        // Deleting by key a row that is already gone must not throw, or the test fails at this
        // last call.
        crmForms.Delete(form.CrmFormK);
    }

    [Fact]
    public async Task SignupFormsCopyUnderANewNameAndLocationsLoadBothForms()
    {
        using var scope = TestHost.Provider.CreateScope();
        var signupForms = scope.Get<ISignupFormRepository>();
        var enK = Unique("en");
        var esK = Unique("es");
        // PremiumUrl is set here so the copy can be checked for carrying it over.
        await signupForms.UpsertAsync(new SignupFormModel { SignupFormK = enK, Name = "Form " + enK, PremiumUrl = "https://example.org/p" });
        var english = await signupForms.GetByIDAsync(enK);

        var copyK = Unique("cp");
        // CopyAsync stores the source under the given new key and returns the copy with a numbered
        // name.
        var copy = await signupForms.CopyAsync(english, copyK);
        Assert.Equal($"Form {enK} (2)", copy.Name);
        Assert.Equal("https://example.org/p", (await signupForms.GetByIDAsync(copyK)).PremiumUrl);
        // Copying the same source a second time, under esK, yields the suffix (3), so the number
        // rises with each copy instead of repeating.
        Assert.Equal($"Form {enK} (3)", (await signupForms.CopyAsync(english, esK)).Name);

        // The Spanish form of the location is that second copy, which is why its name is expected
        // with (3).
        var location = new SignupFormLocationModel { Name = "Booth", EnSignupFormK = enK, EsSignupFormK = esK };
        await signupForms.UpsertAsync(location);
        // Location keys are integers assigned on insert; GetByIDAsync with an int returns a
        // location and with a string returns a form.
        Assert.True(location.SignupFormLocationK > 0);
        location.Description = "Front booth";
        // Upserting the same object again updates the Description rather than adding a second
        // location.
        await signupForms.UpsertAsync(location);
        var readLocation = await signupForms.GetByIDAsync(location.SignupFormLocationK);
        Assert.Equal("Front booth", readLocation.Description);
        Assert.Equal("Form " + enK, readLocation.SignupFormNameEn);
        Assert.Equal($"Form {enK} (3)", readLocation.SignupFormNameEs);

        // Deleting the location and then the copy leaves the source form in place, which the last
        // check confirms.
        signupForms.Delete(readLocation);
        Assert.Null(signupForms.GetByID(location.SignupFormLocationK));
        signupForms.Delete(copy);
        Assert.Null(await signupForms.GetByIDAsync(copyK));
        Assert.NotNull(await signupForms.GetByIDAsync(enK));
    }

    [Fact]
    public async Task MarketingEventUpsertUpdatesWithoutWritingItsSignupFormAndDeletes()
    {
        using var scope = TestHost.Provider.CreateScope();
        var signupForms = scope.Get<ISignupFormRepository>();
        var events = scope.Get<IMarketingEventRepository>();
        var formK = Unique("sf");
        await signupForms.UpsertAsync(new SignupFormModel { SignupFormK = formK, Name = "Form " + formK });
        var eventK = Unique("me");
        await events.UpsertAsync(new MarketingEventModel { MarketingEventK = eventK, Text = "Rally", SignupFormK = formK });

        var read = await events.GetByIDAsync(eventK);
        read.Text = "Big rally";
        // The form's name is changed through the loaded navigation. The check after the upsert
        // expects the event upsert to save only the event's own fields.
        read.SignupForm.Name = "Changed through the event";
        await events.UpsertAsync(read);
        Assert.Equal("Big rally", events.GetByID(eventK).Text);
        Assert.Equal("Form " + formK, (await signupForms.GetByIDAsync(formK)).Name);

        events.Delete(read);
        Assert.Null(await events.GetByIDAsync(eventK));
    }

    [Fact]
    public async Task PostcardUpsertsInsertOrUpdateByKeyAndBulkUpdateChangesOnlyStoredAddresses()
    {
        using var scope = TestHost.Provider.CreateScope();
        var postcards = scope.Get<IPostCardMailingRepository>();
        // CreatedBy and ModifiedBy both start at 7 on insert.
        var creative = new PostCardCreativeModel { Text = Unique("cr"), IsActive = true, CreatedBy = 7, ModifiedBy = 7 };
        await postcards.UpsertAsync(creative);
        Assert.True(creative.PostCardCreativeK > 0);

        creative.Text += " v2";
        // On update the stored row is expected to keep CreatedBy 7 and ignore 99, while taking
        // ModifiedBy 8 and the new text.
        creative.CreatedBy = 99;
        creative.ModifiedBy = 8;
        await postcards.UpsertAsync(creative);
        var stored = (await postcards.GetAsync(new List<Expression<Func<PostCardCreativeT, bool>>> { x => x.PostCardCreativeK == creative.PostCardCreativeK })).Single();
        Assert.Equal(creative.Text, stored.Text);
        Assert.Equal(7, stored.CreatedBy);
        Assert.Equal(8, stored.ModifiedBy);

        await postcards.DeleteAsync(creative);
        // The sync Get with the same key filter finds nothing after DeleteAsync.
        Assert.Empty(postcards.Get(new List<Expression<Func<PostCardCreativeT, bool>>> { x => x.PostCardCreativeK == creative.PostCardCreativeK }));

        var city = Unique("c");
        // The addresses are written straight through a new VGContext, not the repository, under a
        // city unique to this run so the city filter sees only these two rows.
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            vg.PostCardMailingAddressTs.AddRange(
                new PostCardMailingAddressT { StreetAddress = "1 Main", City = city, State = "TX", AddressStatusK = 1 },
                new PostCardMailingAddressT { StreetAddress = "2 Main", City = city, State = "TX", AddressStatusK = 1 });
            vg.SaveChanges();
        }
        Expression<Func<PostCardMailingAddressT, bool>> inCity = x => x.City == city;
        var addresses = (await postcards.GetAsync(new List<Expression<Func<PostCardMailingAddressT, bool>>> { inCity })).ToList();
        // Both stored addresses are set to status 2 in memory only; nothing is saved until the
        // bulk update.
        addresses.ForEach(x => x.AddressStatusK = 2);
        // An extra model with key -5, which matches no stored address, is appended. The next check
        // expects exactly two rows in the city, both with status 2, so the unknown model must not
        // be inserted.
        await postcards.BulkUpdateAsync(addresses.Append(new PostCardMailingAddressModel { PostCardMailingAddressK = -5, City = city }));
        Assert.Equal(new[] { 2, 2 }, (await postcards.GetAsync(new List<Expression<Func<PostCardMailingAddressT, bool>>> { inCity })).Select(x => x.AddressStatusK));
    }
}
