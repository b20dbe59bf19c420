/*
 * Receives the per-module part of an enrollment, which is one entry of
 * TrakstarCourseEnrollmentModel.Modules, with its quiz scores.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarCourseEnrollmentModuleModel
    {
        [JsonProperty("moduleStatus")]
        public string Status { get; set; }

        [JsonProperty("courseModuleSequence")]
        public int? Sequence { get; set; }

        [JsonProperty("required")]
        public bool Required { get; set; }

        /// <summary>
        /// Unlike the other dates here this is not nullable: an absent key leaves
        /// DateTime.MinValue, and a JSON null makes deserialization throw.
        /// </summary>
        [JsonProperty("lastActivity")]
        public DateTime LastActivity { get; set; }

        [JsonProperty("progress")]
        public int? Progress { get; set; }

        [JsonProperty("duration")]
        public int? Duration { get; set; }

        [JsonProperty("completed")]
        public DateTime? CompletedDateTime { get; set; }

        [JsonProperty("finalGrade")]
        public int? FinalGrade { get; set; }

        [JsonProperty("quizScores")]
        public List<TrakstarQuizScoreModel>? QuizScores { get; set; }
    }
}
