/*
 * Drives the contact, individual, address and custom-collection calls of the Virtuous API service
 * from the shared host. Each test first creates two contacts, Ana and Ben, whose reference, last
 * name, email and voter field share a 12-character GUID fragment. They are then found by email or
 * ID, updated and read back. Queries filter on that fragment, so their totals and order cover only
 * the two contacts from the current test. The last test checks argument guards and the results for
 * zero, empty or unknown IDs.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Libs.Virtuous;
using PRIVEMEX.Libs.Virtuous.Models;
using Xunit;

namespace PRIVEMEX.Tests;

public class VirtuousTests
{
    /// <summary>
    /// Returns the fragment and both new contact IDs. CreateContact gives the ID as text in Data,
    /// which is then parsed to an int.
    /// </summary>
    private static async Task<(string Unique, int Ana, int Ben)> CreateTwoContacts(IVirtuousApiService virtuous)
    {
        var unique = Guid.NewGuid().ToString("N")[..12];
        async Task<int> Create(string first) => int.Parse((await virtuous.CreateContact(new RequestVirtuousCreateContact
        {
            ReferenceId = $"{first}-{unique}",
            FirstName = first,
            LastName = $"Ruiz{unique}",
            Email = $"{first}.{unique}@example.org",
            Address1 = $"1 {first} St",
            City = "Austin",
            State = "TX",
            ZipCode = "78701",
            CustomFields = new VirtuousCustomFieldForCreateContact { VoterK = $"V{first}{unique}" },
        })).Data);
        return (unique, await Create("Ana"), await Create("Ben"));
    }

    [Fact]
    public async Task ContactsAreCreatedFoundQueriedAndUpdated()
    {
        using var scope = TestHost.Provider.CreateScope();
        var virtuous = scope.Get<IVirtuousApiService>();
        var (unique, anaId, benId) = await CreateTwoContacts(virtuous);

        var ana = await virtuous.FindContactByEmail($"Ana.{unique}@example.org");
        ana!.Description = "Volunteer lead";
        var updated = await virtuous.UpdateContact(ana);
        var query = new RequestVirtuousGetContactQuery { SortBy = "Contact Name", IsDescending = false };
        // One condition group matches the fragment in the contact name. Sorted by name ascending,
        // Ana comes before Ben.
        query.ConditionGroups.Add(new VirtuousConditionGroup { Conditions = [new() { Parameter = "Contact Name", Operator = "Contains", Value = unique }] });
        // Skip 1 and take 1 return only the second match, Ben, while Total still counts both.
        var page = await virtuous.GetContacts(query, skip: 1, take: 1);

        // The address parts given at creation are expected to join as street, city, state and zip.
        Assert.Equal((anaId, $"Ana Ruiz{unique}", "1 Ana St, Austin, TX 78701"), (ana.ID, ana.Name, ana.Address.FullAddress));
        Assert.Equal($"Ana.{unique}@example.org", Assert.Single(ana.ContactIndividuals).PrimaryEmail);
        Assert.Equal("Volunteer lead", updated!.Description);
        Assert.Equal("Volunteer lead", (await virtuous.FindContactByID(anaId))!.Description);
        Assert.Equal((2, benId), (page.Data.Total, Assert.Single(page.Data.Contacts).ID));
        Assert.True(page.RateLimitInfo.Limit > 0);
        Assert.Contains((await virtuous.GetEmailLists())!.List, l => l.Name == "Election Notices" && l.Total >= 2);
    }

    [Fact]
    public async Task IndividualsAreFoundQueriedAndUpdated()
    {
        using var scope = TestHost.Provider.CreateScope();
        var virtuous = scope.Get<IVirtuousApiService>();
        var (unique, anaContactId, benContactId) = await CreateTwoContacts(virtuous);
        // A random collection ID from 100000 to 199999, looked for below among the individual's
        // collections and the service's known collections.
        int collectionId = Random.Shared.Next(100_000, 200_000);

        var ana = await virtuous.FindIndividualByEmail($"Ana.{unique}@example.org");
        ana!.MiddleName = "Maria";
        var updated = await virtuous.UpdateIndividual(ana);
        // Attaches a Shifts collection with one Day field to Ana under that ID. The instance ID it
        // returns is then looked for in the reread individual.
        var collection = await virtuous.UpdateCollectionForIndividual(ana, collectionId,
            new RequestVirtuousCreateCollectionForIndividual { Name = "Shifts", Fields = [new() { Name = "Day", Value = "Monday" }] });
        var query = new RequestVirtuousGetInvidualQuery { SortBy = "First Name", IsDescending = false };
        query.ConditionGroups.Add(new VirtuousConditionGroup { Conditions = [new() { Parameter = "Last Name", Operator = "Is", Value = $"Ruiz{unique}" }] });
        var found = await virtuous.GetIndividuals(query);

        // The individual carries its contact's ID and the VoterK custom field set at creation.
        Assert.Equal((anaContactId, $"VAna{unique}"), (ana.ContactID, ana.VoterK));
        Assert.Equal("Maria", updated!.MiddleName);
        var reread = await virtuous.FindIndividualById(ana.ID);
        Assert.Equal("Maria", reread!.MiddleName);
        Assert.Equal(("Shifts", "Monday"), (collection!.Name, Assert.Single(collection.Fields).Value));
        Assert.Contains(reread.CustomCollections, c => c.CollectionID == collectionId && c.InstanceID == collection.InstanceID);
        // Sorting by first name puts Ana's contact ID before Ben's.
        Assert.Equal([anaContactId, benContactId], found!.Individuals.Select(i => i.ContactID));
        Assert.Contains(virtuous.IndividualCustomCollections, c => c.ID == collectionId && c.Name == "Shifts");
        Assert.Contains(virtuous.IndividualCustomFields, f => f.Name == "voterk");
    }

    [Fact]
    public async Task AddressesAreAddedListedAndUpdated()
    {
        using var scope = TestHost.Provider.CreateScope();
        var virtuous = scope.Get<IVirtuousApiService>();
        // Only Ana's contact is used; the fragment and Ben's ID are discarded.
        var (_, contactId, _) = await CreateTwoContacts(virtuous);

        var work = await virtuous.CreateContactAddress(new RequestVirtuousCreateContactAddress
        {
            ContactId = contactId, Label = "Work", Address = "2 Oak Ave", City = "Austin", State = "TX", Postal = "78702", SetAsPrimary = true,
        });
        await virtuous.UpdateContactAddress(work.Data.ID, new RequestVirtuousContactAddress
        {
            Label = "Work", Address = "3 Oak Ave", City = "Dallas", State = "TX", Postal = "75201", SetAsPrimary = true,
        });

        // Ordering by ID puts the creation address first and the added work address second, now
        // holding the Dallas values from the update.
        var addresses = (await virtuous.GetContactAddresses(contactId)).OrderBy(a => a.ID).ToList();
        Assert.Equal(["1 Ana St, Austin, TX 78701", "3 Oak Ave, Dallas, TX 75201"], addresses.Select(a => a.FullAddress));
        // SetAsPrimary moves primary status to the work address, and FindContactByID then reports
        // that address for the contact.
        Assert.Equal([false, true], addresses.Select(a => a.IsPrimary));
        Assert.Equal(work.Data.ID, (await virtuous.FindContactByID(contactId))!.Address.ID);
    }

    [Fact]
    public async Task GuardsAndErrorStatuses()
    {
        using var scope = TestHost.Provider.CreateScope();
        var virtuous = scope.Get<IVirtuousApiService>();

        // Bad arguments throw for the individual calls and for UpdateContact, while the contact
        // lookups below return null for a zero ID or empty email.
        await Assert.ThrowsAsync<ArgumentException>(() => virtuous.FindIndividualById(0));
        await Assert.ThrowsAsync<ArgumentNullException>(() => virtuous.FindIndividualByEmail(""));
        await Assert.ThrowsAsync<ArgumentNullException>(() => virtuous.UpdateContact(null));
        Assert.Null(await virtuous.FindContactByID(0));
        Assert.Null(await virtuous.FindContactByEmail(""));
        // Unknown IDs give null rather than an exception.
        Assert.Null(await virtuous.FindContactByID(999_999_999));
        Assert.Null(await virtuous.GetContactAddresses(999_999_999));
        // Adding an address to an unknown contact doesn't throw: the response has no data, and its
        // error message starts with the status code, here 404.
        var orphan = await virtuous.CreateContactAddress(new RequestVirtuousCreateContactAddress { ContactId = 999_999_999, Address = "1 Elm St" });
        Assert.Null(orphan.Data);
        Assert.StartsWith("404 : ", orphan.ErrorMessage);
    }
}
