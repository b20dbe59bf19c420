/*
 * A questionnaire keyed by SurveyK, with its question links and linked persons. Both collections
 * start empty, so callers can add to them without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireModel
    {
        public int SurveyK { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Nullable, but defaults to true, so a newly built questionnaire starts active.
        /// </summary>
        public bool? IsActive { get; set; } = true;
        public DateTime LastChanged { get; set; }

        //Custom
        public int OfficeCount { get; set; }
        public int AnsweredCount { get; set; }

        public ICollection<QuestionnaireQuestionLinkModel> QuestionLinks { get; set; } = new List<QuestionnaireQuestionLinkModel>();
        public ICollection<PersonQuestionnaireLinkModel> PersonQuestionnaireLinks { get; set; } = new List<PersonQuestionnaireLinkModel>();
    }
}
