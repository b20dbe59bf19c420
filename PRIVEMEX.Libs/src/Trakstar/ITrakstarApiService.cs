/*
 * Declares an asynchronous client contract for a remote course service. It covers adding and
 * archiving users, changing group membership, authorizing a user by email and inviting users to
 * courses. It also reads courses, groups, users and course enrollments.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Libs.Trakstar.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar
{
    public interface ITrakstarApiService
    {
        Task AddUser(TrakstarUserNewRequestModel request);
        Task AddUserToGroup(string groupId, string userId);
        Task ArchiveUser(string userId);
        Task ArchiveUsers(List<string> userIds);
        Task<ResponseAuthorizeUserModel> AuthorizeUser(string email);
        Task<IEnumerable<TrakstarCourseModel>> GetAllCourses();
        Task<IEnumerable<TrakstarGroupModel>> GetAllGroups();
        Task<IEnumerable<TrakstarUserModel>> GetAllUsers();
        Task<IEnumerable<TrakstarUserModel>> GetAllUsersForCourse(string courseId, string status = "");
        Task<TrakstarCourseEnrollmentModel> GetCourseEnrollmentInfoForUser(string courseId, string userId);
        Task<TrakstarCourseModel> GetCourseInfo(string courseId);
        /// <summary>
        /// Returns users rather than courses, filtered by a start date, an optional end date and a
        /// status that defaults to Invited.
        /// </summary>
        Task<IEnumerable<TrakstarUserModel>> GetCourseInfoByUser(DateTime searchStart, DateTime? searchEnd, string status = "Invited");
        Task<TrakstarUserModel> GetUser(string userId);
        /// <summary>
        /// All filters are optional, and status and type are passed as strings even though
        /// TrakstarEnums defines user status and type enums.
        /// </summary>
        Task<IEnumerable<TrakstarUserModel>> GetUsers(string status = "", string type = "", DateTime? createdAfter = null, DateTime? modifiedAfter = null);
        Task<IEnumerable<TrakstarUserModel>> GetUsersInGroup(string groupId);
        Task InviteUserToCourse(string courseId, string userId, bool isRequired = false);
        Task RemoveUserFromGroup(string groupId, string userId);
    }
}
