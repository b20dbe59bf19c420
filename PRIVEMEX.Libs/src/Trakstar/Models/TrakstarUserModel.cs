/*
 * Shapes a user as read from the course API, including group names and nested course and module
 * records, plus a list wrapper. TrakstarUserListModel has no JsonProperty attribute, so Newtonsoft
 * matches its Users property by name, ignoring case.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserListModel
    {
        public List<TrakstarUserModel> Users { get; set; }
    }

    public class TrakstarUserModel
    {
        [JsonProperty("id")]
        public long ID { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("type")]
        public string UserType { get; set; }

        [JsonProperty("isOwner")]
        public bool IsOwner { get; set; }

        /// <summary>
        /// Group names as strings, not TrakstarGroupModel objects.
        /// </summary>
        [JsonProperty("groups")]
        public List<string> Groups { get; set; }

        [JsonProperty("courses")]
        public List<TrakstarUserCourseModel> Courses { get; set; }

        [JsonProperty("modules")]
        public List<TrakstarUserModuleModel> Modules { get; set; }
    }
}
