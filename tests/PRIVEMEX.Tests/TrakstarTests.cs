/*
 * Integration tests for the Trakstar API client service. AddTwoUsers creates two users with unique
 * emails in a single request, optionally into one group or with one required course. It finds each
 * user through AuthorizeUser by email and then loads the full record with GetUser by ID. Group and
 * course IDs are drawn at random per test, so membership lists and counts hold only that test's
 * users. The tests cover archiving, groups, course enrolments and list filters. The last one shows
 * that single-item calls throw HttpResponseException carrying the status code, while list calls
 * for an unknown group or course give null.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Libs.PrivemexApi;
using PRIVEMEX.Libs.Trakstar;
using PRIVEMEX.Libs.Trakstar.Models;
using Xunit;

namespace PRIVEMEX.Tests;

public class TrakstarTests
{
    /// <summary>
    /// A GUID suffix gives every run a new address; reusing one is refused with status 409, as the
    /// last test shows.
    /// </summary>
    private static string Email(string name) => $"{name}.{Guid.NewGuid():N}@example.org";

    /// <summary>
    /// A group or course ID of 0 means none, and sends an empty list.
    /// </summary>
    private static async Task<(TrakstarUserModel, TrakstarUserModel)> AddTwoUsers(ITrakstarApiService trakstar, int groupId = 0, int courseId = 0)
    {
        string ana = Email("ana"), ben = Email("ben");
        await trakstar.AddUser(new TrakstarUserNewRequestModel
        {
            Users = [new() { Firstname = "Ana", Lastname = "Ruiz", Email = ana }, new() { Firstname = "Ben", Lastname = "Ortiz", Email = ben }],
            GroupIds = groupId == 0 ? [] : [groupId],
            RequiredCourseIds = courseId == 0 ? [] : [courseId],
        });
        // AuthorizeUser gives the user's ID, and every call after it takes IDs as strings.
        return (await trakstar.GetUser((await trakstar.AuthorizeUser(ana)).ID.ToString()),
                await trakstar.GetUser((await trakstar.AuthorizeUser(ben)).ID.ToString()));
    }

    [Fact]
    public async Task UsersAreAddedFoundAndArchived()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trakstar = scope.Get<ITrakstarApiService>();

        var (ana, ben) = await AddTwoUsers(trakstar);
        await trakstar.ArchiveUser(ana.ID.ToString());
        // One user is archived singly and the other through the list call.
        await trakstar.ArchiveUsers([ben.ID.ToString()]);

        // ana was read before archiving, so she still shows "Active"; the fresh read below shows
        // "Archived".
        Assert.Equal(("Ana", "Ruiz", "Active"), (ana.FirstName, ana.LastName, ana.Status));
        Assert.Equal(("Ben", "Ortiz"), (ben.FirstName, ben.LastName));
        Assert.Equal("Archived", (await trakstar.GetUser(ana.ID.ToString())).Status);
        var archived = (await trakstar.GetUsers("Archived")).Select(u => u.Email).ToList();
        Assert.Contains(ana.Email, archived);
        Assert.Contains(ben.Email, archived);
        // Neither archived user remains among the active users that GetAllUsers returns.
        Assert.DoesNotContain((await trakstar.GetAllUsers()).Where(u => u.Status == "Active"), u => u.ID == ana.ID || u.ID == ben.ID);
    }

    [Fact]
    public async Task GroupsHoldTheirUsers()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trakstar = scope.Get<ITrakstarApiService>();
        int groupId = Random.Shared.Next(100_000, 200_000), otherGroupId = groupId + 100_000;

        var (ana, ben) = await AddTwoUsers(trakstar, groupId);
        await trakstar.RemoveUserFromGroup(groupId.ToString(), ben.ID.ToString());
        // Ben leaves the first group and joins the second, so each group ends with one user.
        await trakstar.AddUserToGroup(otherGroupId.ToString(), ben.ID.ToString());

        Assert.Equal([ana.ID], (await trakstar.GetUsersInGroup(groupId.ToString())).Select(u => u.ID));
        Assert.Equal([ben.ID], (await trakstar.GetUsersInGroup(otherGroupId.ToString())).Select(u => u.ID));
        var groups = (await trakstar.GetAllGroups()).Where(g => g.ID == groupId || g.ID == otherGroupId).OrderBy(g => g.ID).ToList();
        Assert.Equal([(groupId, 1), (otherGroupId, 1)], groups.Select(g => ((int)g.ID, g.UserCount)));
        // A user's Groups holds group names. After sorting by ID, groups[1] is the second group,
        // whose ID is 100000 higher.
        Assert.Equal([groups[1].Name], (await trakstar.GetUser(ben.ID.ToString())).Groups);
    }

    [Fact]
    public async Task CoursesHoldTheirEnrolments()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trakstar = scope.Get<ITrakstarApiService>();
        int courseId = Random.Shared.Next(100_000, 200_000), optionalCourseId = courseId + 100_000;

        var (ana, ben) = await AddTwoUsers(trakstar, courseId: courseId);
        // Ben is invited to a second course that was not marked required when he was added.
        await trakstar.InviteUserToCourse(optionalCourseId.ToString(), ben.ID.ToString());

        Assert.Equal([ana.ID, ben.ID], (await trakstar.GetAllUsersForCourse(courseId.ToString())).Select(u => u.ID).Order());
        Assert.Equal([ben.ID], (await trakstar.GetAllUsersForCourse(optionalCourseId.ToString())).Select(u => u.ID));
        var required = await trakstar.GetCourseEnrollmentInfoForUser(courseId.ToString(), ana.ID.ToString());
        var optional = await trakstar.GetCourseEnrollmentInfoForUser(optionalCourseId.ToString(), ben.ID.ToString());
        // Both enrolments start as "Invited"; only the course named when the users were added is
        // required.
        Assert.Equal(("Invited", true, "Invited", false), (required.Status, required.IsRequired, optional.Status, optional.IsRequired));
        Assert.Equal(optionalCourseId, (await trakstar.GetCourseInfo(optionalCourseId.ToString())).ID);
        Assert.Contains(await trakstar.GetAllCourses(), c => c.ID == courseId);
        // Ben's record lists both the required and the invited course.
        Assert.Equal([(long)courseId, optionalCourseId], (await trakstar.GetUser(ben.ID.ToString())).Courses.Select(c => c.ID).Order());
    }

    [Fact]
    public async Task FiltersAndSearchWindowNarrowTheLists()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trakstar = scope.Get<ITrakstarApiService>();
        int courseId = Random.Shared.Next(300_000, 400_000);
        var (ana, ben) = await AddTwoUsers(trakstar, courseId: courseId);
        await trakstar.ArchiveUser(ben.ID.ToString());

        // Filters by status "Active", role "Trainee" and a creation window of today only; archived
        // Ben drops out.
        var activeToday = await trakstar.GetUsers("Active", "Trainee", DateTime.UtcNow.Date, DateTime.UtcNow.Date);
        Assert.Contains(activeToday, u => u.ID == ana.ID);
        Assert.DoesNotContain(activeToday, u => u.ID == ben.ID);
        // A creation date two days ahead leaves out everyone made today.
        Assert.DoesNotContain(await trakstar.GetUsers(createdAfter: DateTime.UtcNow.Date.AddDays(2)), u => u.ID == ana.ID);

        var now = DateTime.UtcNow;
        // A window of one hour either side of now covers the invitation made when Ana was added.
        Assert.Contains(await trakstar.GetCourseInfoByUser(now.AddHours(-1), now.AddHours(1)), u => u.ID == ana.ID);
        // A search starting more than 15 days back is cut to 14 days, so today's invitations are left out.
        Assert.DoesNotContain(await trakstar.GetCourseInfoByUser(now.AddDays(-20), null), u => u.ID == ana.ID);
        // The "Completed" status filter leaves Ana out, because her enrolment is only invited.
        Assert.DoesNotContain(await trakstar.GetCourseInfoByUser(now.AddHours(-1), now.AddHours(1), "Completed"), u => u.ID == ana.ID);
    }

    [Fact]
    public async Task ErrorStatusesThrowOnSingleItemsAndGiveNullLists()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trakstar = scope.Get<ITrakstarApiService>();
        var (ana, _) = await AddTwoUsers(trakstar);

        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => trakstar.GetUser("999999999"))).ResponseCode);
        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => trakstar.AuthorizeUser(Email("nobody")))).ResponseCode);
        // Unknown group and course IDs give null lists instead of throwing.
        Assert.Null(await trakstar.GetUsersInGroup("999999999"));
        Assert.Null(await trakstar.GetAllUsersForCourse("999999999"));
        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => trakstar.RemoveUserFromGroup("999999999", ana.ID.ToString()))).ResponseCode);
        Assert.Equal(404, (await Assert.ThrowsAsync<HttpResponseException>(() => trakstar.InviteUserToCourse("1", "999999999"))).ResponseCode);
        var duplicate = new TrakstarUserNewRequestModel { Users = [new() { Firstname = "Ana", Lastname = "Ruiz", Email = ana.Email }] };
        // Adding a user whose email is already taken is refused with status 409.
        Assert.Equal(409, (await Assert.ThrowsAsync<HttpResponseException>(() => trakstar.AddUser(duplicate))).ResponseCode);
    }
}
