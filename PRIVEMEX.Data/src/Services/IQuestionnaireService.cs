/*
 * Declares the state of a questionnaire session: the questionnaire and its content, the taker and
 * their link record, answers, tabs, category displays and agreements, plus flags for review,
 * read-only and showing the agreement, and a timezone offset. OnProgressChange and
 * OnQuestionnaireTakerChange let subscribers react to changes. Operations update the taker, save
 * the taker, refresh progress, replace tabs and set the link record.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Services
{
	public interface IQuestionnaireService
	{
        List<string> Agreements { get; }

        List<QuestionnaireAnswerModel> Answers { get; }
        
        List<QuestionnaireCategoryDisplayModel> QuestionnaireCategoryDisplays { get; }
        
        Dictionary<string, bool> ContactFields { get; }
        
        int TimezoneOffset { get; set; }
        
        bool InReview { get; set; }

        /// <summary>
        /// IsReadOnly has no setter, unlike InReview and ShowAgreement.
        /// </summary>
        bool IsReadOnly { get; }

        PersonQuestionnaireLinkModel PersonQuestionnaireLink { get; }

        QuestionnaireModel Questionnaire { get; set; }

        PersonModel QuestionnaireTaker { get; }

        Libs.QuestionnaireType QuestionnaireType { get; }

        bool ShowAgreement { get; set; }

        List<QuestionnaireTabItem> Tabs { get; }

        QuestionnaireContentModel QuestionnaireContent { get; set; }

        PersonModel StaffContact { get; set; }
        string EmailContact { get; }
        event Action OnProgressChange;
        event Action OnQuestionnaireTakerChange;

        Task UpdateQuestionTaker(PersonModel person);
        Task SaveQuestionnaireTaker();

        void UpdateSurveyProgress();

        void UpdateTabs(List<QuestionnaireTabItem> questionnaireTabItems);

        Task SetPersonQuestionnaireLink();
    }
}
