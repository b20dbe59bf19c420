/*
 * Describes one course on a user's record as returned by the course API, with its status,
 * invitation and email history, progress and grade. Most timestamps and numbers are nullable so
 * that JSON nulls bind. InvitedByUserId is a plain long, so a missing value leaves 0. Several
 * property names differ from their JSON keys, such as InvitedByName for 'invitedBy'.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserCourseModel
    {
        [JsonProperty("id")]
        public long ID { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        /// <summary>
        /// An integer here, whereas the invite request sends 'required' as a bool.
        /// </summary>
        [JsonProperty("required")]
        public int? Required { get; set; }
        [JsonProperty("lastActivity")]
        public DateTime? LastActivity { get; set; }
        [JsonProperty("invitedByUserId")]
        public long InvitedByUserId { get; set; }
        [JsonProperty("invitedBy")]
        public string InvitedByName { get; set; }
        [JsonProperty("invitedByEmail")]
        public string InvitedByEmail { get; set; }
        [JsonProperty("completionDeadline")]
        public DateTime? CompletionDeadline { get; set; }
        [JsonProperty("progress")]
        public int? Progress { get; set; }
        [JsonProperty("duration")]
        public int? Duration { get; set; }
        /// <summary>
        /// Binds the 'invited' key; most Date-suffixed properties here bind to keys without that
        /// suffix.
        /// </summary>
        [JsonProperty("invited")]
        public DateTime? InvitedDate { get; set; }
        [JsonProperty("invitationEmailSent")]
        public DateTime? InvitationEmailSentDate { get; set; }
        [JsonProperty("invitationEmailRespondedDate")]
        public DateTime? InvitationEmailRespondedDate { get; set; }
        [JsonProperty("reminderEmailSent")]
        public DateTime? ReminderEmailSentDate { get; set; }
        [JsonProperty("pokeReminderEmailSent")]
        public DateTime? PokeReminderEmailSentDate { get; set; }
        [JsonProperty("completed")]
        public DateTime? CompletedDate { get; set; }
        [JsonProperty("completionEmailSent")]
        public DateTime? CompletionEmailSentDate { get; set; }
        [JsonProperty("finalGrade")]
        public int? FinalGrade { get; set; }
        [JsonProperty("gradeStatus")]
        public string GradeStatus { get; set; }
    }
}
