/*
 * Describes one module of a course on a user's record, linked by CourseId, with dates, status,
 * grade, sequence and progress. Every timestamp is nullable except LastActivityDate.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserModuleModel
    {
        [JsonProperty("moduleId")]
        public long ModuleId { get; set; }
        [JsonProperty("courseId")]
        public long CourseId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("moduleStatus")]
        public string ModuleStatus { get; set; }
        [JsonProperty("invited")]
        public DateTime? InvitedDate { get; set; }
        [JsonProperty("started")]
        public DateTime? StartedDate { get; set; }
        [JsonProperty("completed")]
        public DateTime? CompletedDate { get; set; }

        [JsonProperty("completionDeadline")]
        public DateTime? CompletionDeadlineDate { get; set; }
        [JsonProperty("finalGrade")]
        public int? FinalGrade { get; set; }
        [JsonProperty("gradeStatus")]
        public string GradeStatus { get; set; }
        [JsonProperty("courseModuleSequence")]
        public int? CourseModuleSequence { get; set; }
        /// <summary>
        /// Not nullable, so a missing 'lastActivity' leaves DateTime.MinValue, and a JSON null
        /// fails to deserialize under Newtonsoft's default settings.
        /// </summary>
        [JsonProperty("lastActivity")]
        public DateTime LastActivityDate { get; set; }
        [JsonProperty("progress")]
        public int? Progress { get; set; }
        [JsonProperty("duration")]
        public int? Duration { get; set; }
    }
}
