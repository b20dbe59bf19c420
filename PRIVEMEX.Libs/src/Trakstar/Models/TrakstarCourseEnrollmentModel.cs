/*
 * Receives one user's enrollment in one course, as read by GetCourseEnrollmentInfoForUser,
 * together with a list of per-module records. Dates and numbers that may be missing are nullable,
 * so an absent or null key leaves them null rather than a default value.
 */
using PRIVEMEX.Data.Libs.Extensions;

using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarCourseEnrollmentModel
    {
        [JsonProperty("courseStatus")]
        public string Status { get; set; }

        [JsonProperty("required")]
        public bool IsRequired { get; set; }

        [JsonProperty("lastActivity")]
        public DateTime? LastActivity { get; set; }

        /// <summary>
        /// Not nullable: an absent key leaves 0, and a JSON null makes Newtonsoft throw when it
        /// converts the value to long.
        /// </summary>
        [JsonProperty("invitedByUserId")]
        public long InvitedByUserId { get; set; }

        [JsonProperty("invitedBy")]
        public string InvitedByUserName { get; set; }

        [JsonProperty("invitedByEmail")]
        public string InvitedByUserEmail { get; set; }

        [JsonProperty("completionDeadline")]
        public DateTime? CompletionDeadline { get; set; }

        /// <summary>
        /// Nullable so that a missing progress value can be told apart from 0.
        /// </summary>
        [JsonProperty("progress")]
        public int? Progress { get; set; }

        [JsonProperty("duration")]
        public int? Duration { get; set; }

        [JsonProperty("invited")]
        public DateTime? InvitedDateTime { get; set; }

        [JsonProperty("invitationEmailSent")]
        public DateTime? InvitationEmailSent { get; set; }

        [JsonProperty("invitationEmailRespondedDate")]
        public DateTime? InvitationEmailRespondedDate { get; set; }

        [JsonProperty("reminderEmailSent")]
        public DateTime? ReminderEmailSent { get; set; }

        [JsonProperty("pokeReminderEmailSent")]
        public DateTime? PokeReminderEmailSent { get; set; }

        [JsonProperty("completed")]
        public DateTime? CompletedDateTime { get; set; }

        [JsonProperty("completionEmailSent")]
        public DateTime? CompletionEmailSent { get; set; }

        [JsonProperty("finalGrade")]
        public int? FinalGrade { get; set; }

        /// <summary>
        /// Each entry is a TrakstarCourseEnrollmentModuleModel; this stays null when the reply has
        /// no modules key.
        /// </summary>
        [JsonProperty("modules")]
        public List<TrakstarCourseEnrollmentModuleModel> Modules { get; set; }
    }
}
