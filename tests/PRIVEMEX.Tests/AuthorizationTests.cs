/*
 * Runs the authorization, display-name and translation repositories against the SQLite database:
 * rows are upserted, read back through filter lists and navigation names, updated and deleted.
 * Every test makes its role, donor or table names unique with a Guid or a random number, because
 * all tests write to the same database and would otherwise find one another's rows. The AddRole
 * and NewDonor helpers build the rows the tests start from. Results are sorted before they are
 * compared, because the tests do not depend on the order the repository returns rows in.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class AuthorizationTests
{
    /// <summary>
    /// These two item keys are the ones given explicit access levels. Every other item checked
    /// below is expected at level 0.
    /// </summary>
    private const int Notes = (int)DbEnums.AuthorizationItem.PEOPLE_Notes, NotesAdd = (int)DbEnums.AuthorizationItem.PEOPLE_Notes_Add;

    [Fact]
    public async Task RolesDonorsAndTranslationsAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var authorizations = scope.Get<IAuthorizationRepository>();
        var displayNames = scope.Get<IDisplayNameRepository>();
        var translations = scope.Get<ITranslationRepository>();

        // UpsertAsync writes the new role's key back to the model, and the authorizations below
        // use that key.
        var role = await AddRole(authorizations);
        await authorizations.UpsertAsync(new AuthorizationModel { AuthorizationRoleK = role.AuthorizationRoleK, AuthorizationItemK = Notes, AccessLevelK = (int)DbEnums.AccessLevel.RO });
        await authorizations.UpsertAsync(new AuthorizationModel { AuthorizationRoleK = role.AuthorizationRoleK, AuthorizationItemK = NotesAdd, AccessLevelK = (int)DbEnums.AccessLevel.RW });

        var first = NewDonor("Donor " + Guid.NewGuid());
        var second = NewDonor("Donor " + Guid.NewGuid());
        await displayNames.UpsertAsync(first);
        await displayNames.UpsertAsync(second);

        // Both translations share this object key, and the query below filters on it together with
        // table 120.
        var objectK = QuestionnaireTests.NewCanK();
        await translations.UpsertAsync(new TranslationDataModel { TranslatableTableK = 120, TranslatableFieldK = 1, CultureInfoK = "en-US", ObjectIntK = objectK, Value = "Hello" });
        await translations.UpsertAsync(new TranslationDataModel { TranslatableTableK = 120, TranslatableFieldK = 1, CultureInfoK = "es-US", ObjectIntK = objectK, Value = "Hola" });

        // Passing "AccessLevelKNavigation" loads the access level row, so AccessLevel.Text can be
        // read as "RO" and "RW".
        Assert.Equal(new[] { (Notes, "RO"), (NotesAdd, "RW") },
            (await authorizations.GetAsync(new List<Expression<Func<AuthorizationT, bool>>> { a => a.AuthorizationRoleK == role.AuthorizationRoleK }, "AccessLevelKNavigation"))
                .OrderBy(a => a.AuthorizationItemK).Select(a => (a.AuthorizationItemK, a.AccessLevel.Text)));
        // Donors are read back by a list of keys and sorted by key, which matches the order in
        // which they were added.
        Assert.Equal(new[] { first.Text, second.Text },
            (await displayNames.GetAsync(new List<int?> { first.DonK, second.DonK })).OrderBy(d => d.DonK).Select(d => d.Text));
        Assert.Equal(new[] { ("en-US", "Hello"), ("es-US", "Hola") },
            (await translations.GetAsync(new List<Expression<Func<TranslationDataT, bool>>> { t => t.TranslatableTableK == 120 && t.ObjectIntK == objectK }))
                .OrderBy(t => t.CultureInfoK).Select(t => (t.CultureInfoK, t.Value)));

        // The synchronous Upsert has saved the row and handed back its key when it returns.
        var bye = new TranslationDataModel { TranslatableTableK = 120, TranslatableFieldK = 1, CultureInfoK = "en-US", ObjectIntK = QuestionnaireTests.NewCanK(), Value = "Bye" };
        translations.Upsert(bye);
        Assert.Equal("Bye", Assert.Single(await translations.GetAsync(new List<Expression<Func<TranslationDataT, bool>>> { t => t.TranslationDataK == bye.TranslationDataK })).Value);
    }

    [Fact]
    public async Task MissingAuthorizationsAreAddedWithNoAccessBesideTheRolesOwn()
    {
        using var scope = TestHost.Provider.CreateScope();
        var authorizations = scope.Get<IAuthorizationRepository>();
        var role = await AddRole(authorizations);
        await authorizations.UpsertAsync(new AuthorizationModel { AuthorizationRoleK = role.AuthorizationRoleK, AuthorizationItemK = Notes, AccessLevelK = (int)DbEnums.AccessLevel.RW });
        // A null filter list returns every authorization item, so this counts all the items there
        // are.
        var itemCount = (await authorizations.GetAsync((List<Expression<Func<AuthorizationItemN, bool>>>)null)).Count();

        // The person passed here becomes CreatedBy on each authorization that gets added, which is
        // why 42 appears in the last check.
        var completed = await authorizations.AddMissingAuthorizations(new PersonModel { PersK = 42 }, role);

        // After completion the role has at least one authorization for every item.
        Assert.Equal(itemCount, completed.Authorizations!.Select(a => a.AuthorizationItemK).Distinct().Count());
        Assert.Equal((int)DbEnums.AccessLevel.RW, completed.Authorizations.Single(a => a.AuthorizationItemK == Notes).AccessLevelK);
        // Each added authorization gets access level 0 and is credited to person 42.
        Assert.All(completed.Authorizations.Where(a => a.AuthorizationItemK != Notes), a => Assert.Equal((0, 42), (a.AccessLevelK, a.CreatedBy)));
    }

    [Fact]
    public async Task AuthorizationUpdateChangesOnlyItsAccessLevelAndRolesAreUpdatedAndDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var authorizations = scope.Get<IAuthorizationRepository>();
        var role = await AddRole(authorizations);
        var authorization = new AuthorizationModel { AuthorizationRoleK = role.AuthorizationRoleK, AuthorizationItemK = Notes, AccessLevelK = (int)DbEnums.AccessLevel.RO, CreatedBy = 1 };
        await authorizations.UpsertAsync(authorization);
        var ofRole = new List<Expression<Func<AuthorizationT, bool>>> { a => a.AuthorizationRoleK == role.AuthorizationRoleK };
        var byText = new List<Expression<Func<AuthorizationRoleN, bool>>> { r => r.Text == role.Text };

        // This update names the existing key but a different item, a different level and a
        // different creator. The check below shows that only the access level changes, while the
        // item stays Notes and the creator stays 1.
        await authorizations.UpsertAsync(new AuthorizationModel { AuthorizationK = authorization.AuthorizationK, AuthorizationItemK = NotesAdd, AccessLevelK = (int)DbEnums.AccessLevel.HA, CreatedBy = 2 });
        var stored = Assert.Single(await authorizations.GetAsync(ofRole));
        Assert.Equal((Notes, (int)DbEnums.AccessLevel.HA, 1), (stored.AuthorizationItemK, stored.AccessLevelK, stored.CreatedBy));

        role.Description = "Reviewers";
        await authorizations.UpsertAsync(role);
        Assert.Equal("Reviewers", Assert.Single(await authorizations.GetAsync(byText)).Description);
        // A navigation name that does not exist gives an empty result rather than an exception.
        Assert.Empty(await authorizations.GetAsync(byText, "NoSuchNavigation"));

        await authorizations.DeleteAsync(stored);
        await authorizations.DeleteAsync(role);
        Assert.Empty(await authorizations.GetAsync(ofRole));
        Assert.Empty(await authorizations.GetAsync(byText));
    }

    [Fact]
    public async Task SearchWordsAreKeptOnceInStandardFormAndNeverForTheDonorsOwnName()
    {
        using var scope = TestHost.Provider.CreateScope();
        var displayNames = scope.Get<IDisplayNameRepository>();
        // The random suffix keeps this donor's name from matching rows left behind by other runs.
        var donor = NewDonor("Smith Family " + Random.Shared.Next(1000000));
        await displayNames.UpsertAsync(donor);
        var searches = new List<Expression<Func<DonPrevSearchT, bool>>> { s => s.DonK == donor.DonK };

        // Punctuation is dropped. The stored words keep the double space as "Smith  Fam", while
        // the standard form is lower-case with single spaces, "smith fam".
        await displayNames.AddSearchWords("Smith,  Fam.", donor);
        // This text reduces to the same standard form as the one above, so no second row is added.
        await displayNames.AddSearchWords("SMITH FAM", donor);
        // The donor's own name is not stored as a search word, even in capitals and with
        // punctuation.
        await displayNames.AddSearchWords(donor.Text.ToUpper() + "!", donor);
        // Text made of blanks adds nothing.
        await displayNames.AddSearchWords("  ", donor);

        var search = Assert.Single(await displayNames.GetAsync(searches));
        Assert.Equal(("smith fam", "Smith  Fam"), (search.StandardizedSW, search.SearchWords));
        var donT = new DonT { DonK = donor.DonK, Text = donor.Text };
        // The static helper also stores search words: both spellings reduce to "smith fams", and
        // Assert.Single with a predicate requires exactly one row in that form.
        PRIVEMEX.Libs.DonationsUtil.AddToPreviousSearchWords("Smith Fams", donT);
        PRIVEMEX.Libs.DonationsUtil.AddToPreviousSearchWords("smith, fams", donT);
        // This row is removed now so that the donor's search words are empty once the cleanup
        // below is done.
        displayNames.Delete(Assert.Single(await displayNames.GetAsync(searches), s => s.StandardizedSW == "smith fams"));

        donor.Notes = "Checked";
        await displayNames.UpsertAsync(donor);
        Assert.Equal("Checked", Assert.Single(await displayNames.GetAsync(new List<int?> { donor.DonK })).Notes);
        displayNames.Delete(search);
        displayNames.Delete(donor);
        Assert.Empty(await displayNames.GetAsync(searches));
        Assert.Empty(await displayNames.GetAsync(new List<int?> { donor.DonK }));
    }

    [Fact]
    public async Task TranslationTablesFieldsAndDataAreInsertedUpdatedAndDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var translations = scope.Get<ITranslationRepository>();
        var name = "Table" + Random.Shared.Next(1000000);
        var table = new TranslatableTableModel { TableName = name, Enum = name };
        await translations.UpsertAsync(table);
        // The field key is given explicitly as 1, and it goes together with the new table's key.
        var field = new TranslatableFieldModel { TranslatableTableK = table.TranslatableTableK, TranslatableFieldK = 1, FieldName = "Text" };
        await translations.UpsertAsync(field);
        var data = new TranslationDataModel { TranslatableTableK = table.TranslatableTableK, TranslatableFieldK = 1, CultureInfoK = "en-US", ObjectIntK = 1, Value = "Draft" };
        await translations.UpsertAsync(data);
        var fields = new List<Expression<Func<TranslatableFieldN, bool>>> { f => f.TranslatableTableK == table.TranslatableTableK };
        var values = new List<Expression<Func<TranslationDataT, bool>>> { t => t.TranslatableTableK == table.TranslatableTableK };

        table.TableName = name + "L";
        await translations.UpsertAsync(table);
        // A new model carrying the same table and field keys replaces the stored field, so one
        // field named "Title" remains.
        await translations.UpsertAsync(new TranslatableFieldModel { TranslatableTableK = table.TranslatableTableK, TranslatableFieldK = 1, FieldName = "Title" });
        data.Value = "Final";
        // The data model kept its key from the first upsert, so this call updates the row instead
        // of inserting another.
        await translations.UpsertAsync(data);
        Assert.Equal(name + "L", Assert.Single(await translations.GetAsync(new List<Expression<Func<TranslatableTableN, bool>>> { t => t.Enum == name })).TableName);
        Assert.Equal("Title", Assert.Single(await translations.GetAsync(fields)).FieldName);
        Assert.Equal("Final", Assert.Single(await translations.GetAsync(values)).Value);

        // Rows are deleted data first, then field, then table, each before the row it refers to.
        await translations.DeleteAsync(data);
        await translations.DeleteAsync(field);
        await translations.DeleteAsync(table);
        Assert.Empty(await translations.GetAsync(values));
        Assert.Empty(await translations.GetAsync(fields));
        Assert.Empty(await translations.GetAsync(new List<Expression<Func<TranslatableTableN, bool>>> { t => t.Enum == name }));
    }

    private static async Task<AuthorizationRoleModel> AddRole(IAuthorizationRepository authorizations)
    {
        var role = new AuthorizationRoleModel { Text = "Role " + Guid.NewGuid(), CreatedDateTime = DateTime.UtcNow };
        await authorizations.UpsertAsync(role);
        return role;
    }

    /// <summary>
    /// Every text field is given "" and the state is given "TX", so no column the donor row needs
    /// is left empty.
    /// </summary>
    private static DonorModel NewDonor(string text) => new()
    {
        Text = text, DonTypeK = (byte)DbEnums.DonType.Person, Abbreviation = "", Description = "", Notes = "", Url = "", ChangeLog = "", StateK = "TX",
        LastChanged = DateTime.UtcNow, LastVerified = DateTime.UtcNow,
    };
}
