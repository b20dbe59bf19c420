using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireAnswerTypeModel
    {
        [Key]
        public int AnsTypeK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// One-character key into QuestionnaireControlTypeModel.
        /// </summary>
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string ControlTypeK { get; set; }
        public bool Active { get; set; }
        public int AnsCount { get; set; }
        /// <summary>
        /// Newline-separated option texts, parsed by GetPossibleAnswers.
        /// </summary>
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string Answers { get; set; }

        /// <summary>
        /// Looked up through ControlTypeK; IsMultipleChoice needs it loaded.
        /// </summary>
        public virtual QuestionnaireControlTypeModel ControlType { get; set; }

        #region Methods For Grading Questions
        /// <summary>
        /// Returns the possible anwsers of the question answer type
        /// </summary>
        /// <returns></returns>
        public IEnumerable<QuestionnairePossibleAnswerModel> GetPossibleAnswers(string extraValues = "\r\nChoose not to answer")
        {
            List<QuestionnairePossibleAnswerModel> answers = new();
            // Lines are split on both CR and LF with empty entries dropped, so CRLF, LF or blank
            // lines all yield the same list and IndexID runs 0,1,2,... over non-empty lines only.
            // The default extraValues starts with a line break, so the opt-out entry stays its own
            // line even if Answers has no trailing newline.
            string[] answerArray = (this.Answers + extraValues).Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            int index = 0;
            foreach (string answerString in answerArray)
            {
                answers.Add(new QuestionnairePossibleAnswerModel()
                {
                    Text = answerString,
                    IsSelected = false,
                    IndexID = index
                });
                index++;
            }
            return answers;
        }

        /// <summary>
        /// Gets a json string of scores for this question
        /// </summary>
        /// <returns></returns>
        public string GetScoringMatrixAsJson()
        {

            // The answer list includes the appended opt-out entry, so answers.Length counts it and
            // GetScoresForQuestion reserves its last slot for it.
            QuestionnairePossibleAnswerModel[] answers = GetPossibleAnswers().ToArray();
            int[] scoresScoreTrue = GetScoresForQuestion(answers.Length, true);
            int[] scoresScoreFalse = GetScoresForQuestion(answers.Length, false);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Output is a two-element JSON array with the same answer keys in both objects: first
            // scored with scoreFirstHighest true, then false.
            sb.Append("[");
            sb.Append("{");
            // first is with scoreFirstHighest = true option
            sb.Append("\"scoreFirstHighest\":true,");
            // Stops one short of the end, skipping the opt-out entry; it is written instead as the
            // fixed "No Answer":0 pair below. The same holds for the second object.
            for (int i = 0; i < answers.Length - 1; i++)
            {
                sb.Append($"\"{System.Text.Json.JsonEncodedText.Encode(answers[i].Text)}\":{scoresScoreTrue[i]},");
            }
            sb.Append("\"No Answer\":0");
            sb.Append("},");
            sb.Append("{");
            // one without true
            sb.Append("\"scoreFirstHighest\":false,");
            for (int i = 0; i < answers.Length - 1; i++)
            {
                sb.Append($"\"{System.Text.Json.JsonEncodedText.Encode(answers[i].Text)}\":{scoresScoreFalse[i]},");
            }
            sb.Append("\"No Answer\":0");
            sb.Append("}");
            sb.Append("]");

            return sb.ToString();
        }

        /// <summary>
        /// Gets the scores for the available options for this question
        /// </summary>
        /// <param name="ansCount">The number of answers</param>
        /// <param name="scoreFirstHighest">True scores the first posssible option highest and linearly deducts to the last one at zero</param>
        /// <returns></returns>
        public int[] GetScoresForQuestion(int ansCount, bool scoreFirstHighest)
        {
            // number of scorable options is one less than the total number of options because there is an option to not answer
            int[] scores = new int[ansCount];
            ansCount--;
            scores[ansCount] = 0;

            // The two branches are mirror images: scores fall from 100 to 0 when true and rise
            // from 0 to 100 when false.
            if (scoreFirstHighest)
            {
                for (int x = 0; x < ansCount; x++)
                {
                    scores[x] = 100 - ((x * 100) / System.Math.Max(ansCount - 1, 1));
                }
                // Forces the last scorable option to the end value, whatever the integer division
                // gave.
                scores[ansCount - 1] = 0;
            }
            else
            {
                for (int x = 0; x < ansCount; x++)
                {
                    scores[x] = (x * 100) / System.Math.Max(ansCount - 1, 1);
                }
                scores[ansCount - 1] = 100;
            }
            return scores;
        }
        #endregion
    }
}
