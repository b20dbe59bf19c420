/*
 * Holds one quiz result from the course API; the score and completion time are nullable, so JSON
 * nulls for them bind without error.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarQuizScoreModel
    {
        [JsonProperty("quizId")]
        public long QuizId { get; set; }
        [JsonProperty("quizName")]
        public string QuizName { get; set; }
        [JsonProperty("score")]
        public int? Score { get; set; }
        [JsonProperty("gradeStatus")]
        public string GradeStatus { get; set; }
        [JsonProperty("quizCompleted")]
        public DateTime? QuizCompleted { get; set; }
    }
}
