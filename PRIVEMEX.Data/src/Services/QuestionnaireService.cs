/*
 * Holds one person's questionnaire session and loads all of it when UpdateQuestionTaker receives a
 * person. That load runs in a fixed order: pick the survey, then the person-survey link, then the
 * answers matched to the survey's questions, then the categories, agreement terms, read-only flag,
 * contact-field flags, staff contact and page content. Later steps read properties that earlier
 * steps set. Consumers subscribe to OnQuestionnaireTakerChange to learn when a load has finished,
 * and to OnProgressChange, which UpdateSurveyProgress raises. When the repository holds no content
 * row for the taker's type, HTML defaults built here are used instead.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using System.Text;

namespace PRIVEMEX.Data.Services
{
	public class QuestionnaireService : IQuestionnaireService
	{
		private IPersRepository _persRepository;
		private IQuestionnaireRepository _questionnaireRepository;
		private ISingletonRepository _singletonRepository;

		private readonly ILogger<QuestionnaireService> _logger;

		#region Properties

		/// <summary>
		/// Only UpdateQuestionTaker sets this, and it recomputes every dependent property below
		/// from the new value.
		/// </summary>
		public PersonModel QuestionnaireTaker { get; private set; }

		public event Action? OnProgressChange;
		public event Action? OnQuestionnaireTakerChange;
		public bool InReview { get; set; }

		public PersonModel StaffContact { get; set; }
		/// <summary>
		/// Falls back to a fixed built-in address when StaffContact is null or has a null Email.
		/// </summary>
		public string EmailContact => StaffContact?.Email ?? "info@tordevik.com";

		public QuestionnaireContentModel QuestionnaireContent { get; set; }
		public QuestionnaireModel Questionnaire { get; set; }

		/// <summary>
		/// Candidate only when IsCandidate is true; a null taker yields Leadership.
		/// </summary>
		public QuestionnaireType QuestionnaireType =>
			QuestionnaireTaker?.IsCandidate == true ? QuestionnaireType.Candidate : QuestionnaireType.Leadership;

		public bool IsReadOnly { get; private set; }

		/// <summary>
		/// Whether to show the agreement page instead of the survey
		/// </summary>
		public bool ShowAgreement { get; set; }

		public List<QuestionnaireTabItem> Tabs { get; private set; }
		public List<string> Agreements { get; private set; }
		public List<QuestionnaireAnswerModel> Answers { get; private set; }
		/// <summary>
		/// Hour offset that SetReadOnly passes to DateTimeUtil.OffsetNow when comparing the current
		/// time with a candidate's deadline.
		/// </summary>
		public int TimezoneOffset { get; set; } = 6;
		public List<QuestionnaireCategoryDisplayModel> QuestionnaireCategoryDisplays { get; private set; }
		public PersonQuestionnaireLinkModel PersonQuestionnaireLink { get; private set; }
		/// <summary>
		/// SetContactFields rebuilds this with one entry per listed PersonModel property name.
		/// </summary>
		public Dictionary<string, bool> ContactFields { get; private set; } = new Dictionary<string, bool>();
		#endregion  // Properties

		public QuestionnaireService(IPersRepository persRepository, IQuestionnaireRepository questionnaireRepository, ILogger<QuestionnaireService> logger, ISingletonRepository singletonRepository)
		{
			_persRepository = persRepository;
			_questionnaireRepository = questionnaireRepository;
			_logger = logger;
			_singletonRepository = singletonRepository;
		}

		/// <summary>
		/// Throws on a null person before any state changes. GetQuestionnaire must run first,
		/// because the link, answers and categories steps return null or empty results when
		/// Questionnaire is unset. The change event fires only after every step has completed, so
		/// an exception in any step skips it.
		/// </summary>
		public async Task UpdateQuestionTaker(PersonModel person)
		{
			ArgumentNullException.ThrowIfNull(person, nameof(person));

			QuestionnaireTaker = person;
			_logger.LogInformation("The questionnaire taker has been set to: {FullName} ({PersK}).", person.FullName, person.PersK);
			Questionnaire = await GetQuestionnaire(QuestionnaireTaker);
			await SetPersonQuestionnaireLink();
			await SetQuestionnaireAnswers();
			await SetQuestionnaireCategories();
			await SetAgreements();
			SetReadOnly();
			SetContactFields();
			await SetStaffContact();
			QuestionnaireContent = await GetContentsAsync();

			OnQuestionnaireTakerChange?.Invoke();
		}

		/// <summary>
		/// Passes the volunteer coordinator from the singleton repository, together with the taker,
		/// to GetStaffContact. A null result is allowed because EmailContact handles it.
		/// </summary>
		private async Task SetStaffContact()
		{
			var volunteerCoordinator = await _singletonRepository.VolunteerCoordinator();
			var contact = await _persRepository.GetStaffContact(QuestionnaireTaker, volunteerCoordinator);
			StaffContact = contact;
		}

		/// <summary>
		/// Does nothing until a taker has been set; otherwise it writes the current taker object
		/// through the person repository.
		/// </summary>
		public async Task SaveQuestionnaireTaker()
		{
			if (QuestionnaireTaker == null)
			{
				return;
			}

			_logger.LogTrace("Information saved for: {FullName} ({PersK}).", QuestionnaireTaker.FullName, QuestionnaireTaker.PersK);

			await _persRepository.Update(QuestionnaireTaker);
		}

		/// <summary>
		/// Candidates get Candidate-type terms, and everyone else, including a null taker, gets
		/// Staff-type terms. The sort string is empty, so ordering by SortOrder is done in memory
		/// after the query.
		/// </summary>
		private async Task SetAgreements()
		{
			Agreements = new List<string>();

			List<Expression<Func<QuestionnaireAgreementTermT, bool>>> where = new List<Expression<Func<QuestionnaireAgreementTermT, bool>>>();

			if (QuestionnaireTaker?.IsCandidate == true)
			{
				where.Add(x => x.QuestionnaireAgreementTermTypeK == (int)QuestionnaireAgreementTermType.Candidate);
			}
			else
			{
				where.Add(x => x.QuestionnaireAgreementTermTypeK == (int)QuestionnaireAgreementTermType.Staff);
			}

			var sort = "";

			var models = await _questionnaireRepository.GetAsync(where, sort);

			Agreements = models.OrderBy(x => x.SortOrder).Select(x => x.AgreementTerm).ToList();
		}

		/// <summary>
		/// Non-candidates query with the Volunteer type, and the first matching row wins. When no
		/// row matches, the switch picks a default: Staff or Volunteer gives the staff default,
		/// Candidate or Judicial gives the candidate default, and any other value gives the staff
		/// default. The staff default labels itself Staff even when the query used Volunteer.
		/// </summary>
		private async Task<QuestionnaireContentModel> GetContentsAsync()
		{
			QuestionnaireAgreementTermType type = QuestionnaireTaker?.IsCandidate == true ? QuestionnaireAgreementTermType.Candidate : QuestionnaireAgreementTermType.Volunteer;
			var where = new List<Expression<Func<QuestionnaireContentT, bool>>>();
			where.Add(x => x.QuestionnaireAgreementTermTypeK == (int)type);
			var sort = "";

			var content = (await _questionnaireRepository.GetAsync(where, sort)).FirstOrDefault();

			content ??= type switch
            {
                QuestionnaireAgreementTermType.Staff
                or QuestionnaireAgreementTermType.Volunteer => CreateDefaultQuestionnaireContentStaff(),
                QuestionnaireAgreementTermType.Candidate
                or QuestionnaireAgreementTermType.Judicial => CreateDefaultQuestionnaireContentCandidate(),
                _ => CreateDefaultQuestionnaireContentStaff()
            };

			return content;
		}

		/// <summary>
		/// ToList makes a new list, so the removals and additions done by
		/// EnsureAnswersMatchQuestions change that list's membership rather than the taker's own
		/// collection.
		/// </summary>
		private async Task SetQuestionnaireAnswers()
		{
			if (QuestionnaireTaker == null || Questionnaire == null)
			{
				Answers = null;
				return;
			}

			Answers = await Task.FromResult(QuestionnaireTaker.QuestionnaireAnswers.ToList());

			Answers = EnsureAnswersMatchQuestions(Answers, Questionnaire.QuestionLinks.Select(x => x.Question).ToList());
		}

		/// <summary>
		/// Mutates the given answers list and returns that same instance. Example: with questions
		/// 10, 11, 12 and answers for 11 and 99, the answer for 99 is removed, then answers for 10
		/// and 12 are appended, giving 11, 10, 12. ToDictionary throws if two questions share a
		/// QuesK. Duplicate answers for one question are kept. New answers take CanK from
		/// QuestionnaireTaker, so a taker must be set whenever a question has no answer.
		/// </summary>
		public List<QuestionnaireAnswerModel> EnsureAnswersMatchQuestions(List<QuestionnaireAnswerModel> answers, List<QuestionnaireQuestionModel> questions)
		{
			ArgumentNullException.ThrowIfNull(answers, nameof(answers));
			ArgumentNullException.ThrowIfNull(questions, nameof(questions));

			#region Identify orphaned answers to remove
			// Create a dictionary of questions for faster lookup

			var questionDict = questions.ToDictionary(q => q.QuesK);

			// Identify orphaned answers
			answers.RemoveAll(a => !questionDict.ContainsKey(a.QuesK));
			#endregion

			#region Identify new answers to add
			// Identify new questions
			var existingAnswerIds = new HashSet<int>(answers.Select(a => a.QuesK));
			// Questions are walked in list order, so new answers are appended in the same order as
			// their questions.
			foreach (var question in questions)
			{
				if (!existingAnswerIds.Contains(question.QuesK))
				{
					// Create new answers and add to the tracker
					var newAnswer = new QuestionnaireAnswerModel
					{
						QuesK = question.QuesK,
						CanK = QuestionnaireTaker.PersK,
						AnsIndex = 0,
						AnsCheckMask = 0,
						StaffSources = string.Empty,
					};

					// Create new language for a new answer
					foreach (var language in newAnswer.Languages)
					{
						// Gives each language entry that the freshly built answer already carries
						// its own new translation data from the factory.
						language.TranslationAnsTextData = TranslationFactory.NewTranslationDataModel(language, 1);
					}

					answers.Add(newAnswer);
				}
			}
			#endregion

			return answers;
		}

		/// <summary>
		/// A null taker yields null. For a candidate, the survey key comes from
		/// PrimaryRace.Office.Questionnaire, and a null anywhere along that chain leaves the result
		/// null without a repository call. For anyone else, the taker's RaceK is overwritten with 1
		/// and survey 1 is loaded; that changed RaceK remains on QuestionnaireTaker afterwards.
		/// </summary>
		private async Task<QuestionnaireModel> GetQuestionnaire(PersonModel questionnaireTaker)
		{
			QuestionnaireModel questionnaire = null;

			if (questionnaireTaker == null)
			{
				return questionnaire;
			}

			if (questionnaireTaker.IsCandidate)
			{
				if (questionnaireTaker.PrimaryRace?.Office?.Questionnaire?.SurveyK is int surveyK)
				{
					questionnaire = await _questionnaireRepository.GetByID(surveyK);
				}
			}
			else
			{
				questionnaireTaker.RaceK = 1;
				var questionnaireID = (int)questionnaireTaker.RaceK;
				questionnaire = await _questionnaireRepository.GetByID(questionnaireID);
			}

			return questionnaire;
		}

		/// <summary>
		/// Loads the existing link by person key and survey key and leaves it unchanged if found.
		/// Otherwise it creates a link with both worked dates set to DateTimeUtil.CTNow() and
		/// upserts it immediately, so merely opening a survey records a link.
		/// </summary>
		public async Task SetPersonQuestionnaireLink()
		{
			if (QuestionnaireTaker == null || Questionnaire == null)
			{
				PersonQuestionnaireLink = null;
				return;
			}

			PersonQuestionnaireLink = await _persRepository.GetQuestionnaireLinksByIDs(QuestionnaireTaker.PersK, Questionnaire.SurveyK);

			if (PersonQuestionnaireLink == null)
			{
				PersonQuestionnaireLink = new PersonQuestionnaireLinkModel()
				{
					PersK = QuestionnaireTaker.PersK,
					SurveyK = Questionnaire.SurveyK,
					FirstWorkedOnDate = DateTimeUtil.CTNow(),
					LastWorkedOnDate = DateTimeUtil.CTNow()
				};
				await _persRepository.Upsert(PersonQuestionnaireLink);
			}
		}

		/// <summary>
		/// Builds one entry per question link, removes duplicates with the custom comparer, then
		/// sorts by category Seq. Every question's Category and its EnglishLanguage must be loaded,
		/// because each one is read without null checks.
		/// </summary>
		private async Task SetQuestionnaireCategories()
		{
			if (Questionnaire == null)
			{
				QuestionnaireCategoryDisplays = null;
				return;
			}

			QuestionnaireCategoryDisplays = await Task.FromResult(Questionnaire.QuestionLinks.Select(x => new QuestionnaireCategoryDisplayModel()
			{
				CategoryK = x.Question.CategoryK,
				CategoryName = x.Question.Category.EnglishLanguage.Text,
				Sequence = x.Question.Category.Seq,
			}).Distinct(new QuestionnaireCategoryDisplayModelComparer()).OrderBy(x => x.Sequence).ToList());
		}

		/// <summary>
		/// For a candidate, the deadline is the later of the election's SurveyCloses and the
		/// taker's DeadlineExt, plus 23:59:59. Example: with SurveyCloses on the 10th at midnight
		/// and DeadlineExt on the 8th, the deadline becomes the 10th at 23:59:59, and the form
		/// turns read-only only once OffsetNow(TimezoneOffset) passes that moment. A candidate with
		/// no election linked is read-only at once.
		/// </summary>
		private void SetReadOnly()
		{
			if (QuestionnaireTaker == null)
			{
				IsReadOnly = true;
			}

			if (QuestionnaireTaker?.IsCandidate == true)
			{
				if(QuestionnaireTaker?.PrimaryRace?.Office?.Election == null)
				{
					IsReadOnly = true;
					return;
				}

				var deadline = QuestionnaireTaker.PrimaryRace.Office.Election.SurveyCloses;

				if (deadline < QuestionnaireTaker.DeadlineExt)
				{
					deadline = QuestionnaireTaker.DeadlineExt;
				}

				deadline = deadline.AddHours(23).AddMinutes(59).AddSeconds(59);

				var now = DateTimeUtil.OffsetNow(TimezoneOffset);

				IsReadOnly = now > deadline;
			}
			else
			{
				// Non-candidates become read-only once their onboarding status reaches
				// QuestionnaireCompleted or any later status.
				IsReadOnly = QuestionnaireTaker.StaffOnboardingStatusK >= (int)StaffOnboardingStatus.QuestionnaireCompleted;
			}
		}

		/// <summary>
		/// The dictionary is cleared and refilled on every call, so Add never meets an existing
		/// key. With a null taker every flag stays false. A non-candidate gets true for all fields.
		/// A candidate gets true only where that field is empty, or, for Addresses, where the list
		/// has no entries.
		/// </summary>
		private void SetContactFields()
		{
			ContactFields.Clear();

			ContactFields.Add(nameof(PersonModel.ContactNameTitle), false);
			ContactFields.Add(nameof(PersonModel.PhoneToUse), false);
			ContactFields.Add(nameof(PersonModel.EmailDupNotices), false);
			ContactFields.Add(nameof(PersonModel.PhonePermanent), false);
			ContactFields.Add(nameof(PersonModel.EmailPermanent), false);
			ContactFields.Add(nameof(PersonModel.Address), false);
			ContactFields.Add(nameof(PersonModel.City), false);
			ContactFields.Add(nameof(PersonModel.Zip), false);
			ContactFields.Add(nameof(PersonModel.Addresses), false);

			if (QuestionnaireTaker == null)
			{
				return;
			}

			//ContactNameTitle
			ContactFields[nameof(PersonModel.ContactNameTitle)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.ContactNameTitle.IsNullOrEmpty();

			//PhoneToUse
			ContactFields[nameof(PersonModel.PhoneToUse)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.PhoneToUse.IsNullOrEmpty();

			//EmailDupNotices
			ContactFields[nameof(PersonModel.EmailDupNotices)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.EmailDupNotices.IsNullOrEmpty();

			//PhonePermanent
			ContactFields[nameof(PersonModel.PhonePermanent)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.PhonePermanent.IsNullOrEmpty();

			//EmailPermanent
			ContactFields[nameof(PersonModel.EmailPermanent)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.EmailPermanent.IsNullOrEmpty();

			//Address
			ContactFields[nameof(PersonModel.Address)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.Address.IsNullOrEmpty();

			//City
			ContactFields[nameof(PersonModel.City)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.City.IsNullOrEmpty();

			//Zip
			ContactFields[nameof(PersonModel.Zip)] =
				!QuestionnaireTaker.IsCandidate ||
				QuestionnaireTaker.Zip.IsNullOrEmpty();

			//Other Addr
			ContactFields[nameof(PersonModel.Addresses)] =
				!QuestionnaireTaker.IsCandidate ||
				!QuestionnaireTaker.Addresses.Any();

		}

		/// <summary>
		/// Replaces the stored reference with the caller's list; nothing here copies or checks it.
		/// </summary>
		public void UpdateTabs(List<QuestionnaireTabItem> questionnaireTabItems)
		{
			Tabs = questionnaireTabItems;
		}

		/// <summary>
		/// Changes no state; it only raises OnProgressChange for subscribers.
		/// </summary>
		public void UpdateSurveyProgress()
		{
			NotifyStateChanged();
		}

		private void NotifyStateChanged() => OnProgressChange?.Invoke();

		/// <summary>
		/// Used by GetContentsAsync when no stored content row exists for the Candidate or Judicial
		/// type.
		/// </summary>
		private QuestionnaireContentModel CreateDefaultQuestionnaireContentCandidate()
		{
			return new QuestionnaireContentModel
			{
				QuestionnaireAgreementTermType = QuestionnaireAgreementTermType.Candidate,
				QuestionnaireHeading = "Candidate Questionnaire",
				AgreementTitle = "Publication Agreement",
			    AgreementPreludeBlurb = "By clicking the \"I Agree\" button below, I expressly authorize tordeVik to publish all data (not tagged by tordeVik as \"private\" or \"not for publication\") that I enter on subsequent screens, and I agree to the following:",
				InstructionAgreementReminderTitle = "Agreement Reminder",
                InstructionPreludeBlurb = "Because you previously agreed you have expressly authorized tordeVik to publish all data (not tagged by tordeVik as \"private\" or \"not for publication\") that you enter on subsequent screens, and you agreed to the following:",
				InstructionGreeting = CreateDefaultInstructionGreeting(QuestionnaireAgreementTermType.Candidate),
				InstructionGreetingReadOnly = CreateDefaultInstructionGreetingReadOnly(QuestionnaireAgreementTermType.Candidate)
			};
		}

		/// <summary>
		/// Used by GetContentsAsync for the Staff, Volunteer or any unmatched type when no stored
		/// content row exists.
		/// </summary>
		private QuestionnaireContentModel CreateDefaultQuestionnaireContentStaff()
		{
			return new QuestionnaireContentModel
			{
				QuestionnaireAgreementTermType = QuestionnaireAgreementTermType.Staff,
				QuestionnaireHeading = "Staff/Volunteer Questionnaire",
				AgreementTitle = "Participation Agreement",
				AgreementPreludeBlurb = " By clicking the \"I Agree\" button below, I acknowledge that:",
                InstructionAgreementReminderTitle = "Agreement Reminder",
                InstructionPreludeBlurb = "Because you clicked \"I Agree\" on the Participation Agreement upon login, you agreed to the following:",
				InstructionGreeting = CreateDefaultInstructionGreeting(QuestionnaireAgreementTermType.Staff),
				InstructionGreetingReadOnly = CreateDefaultInstructionGreetingReadOnly(QuestionnaireAgreementTermType.Staff)
			};
		}

        /// <summary>
        /// Produces an HTML fragment of rows and list items. Only the Staff type gets the extra
        /// bullet about the three required references.
        /// </summary>
        private string CreateDefaultInstructionGreeting(QuestionnaireAgreementTermType recordType)
        {
            StringBuilder content = new StringBuilder();
            content.Append("<div class='row'><div class='col'><h5>Taking the Questionnaire</h5></div></div>");
            content.Append("<div class='row'><div class='col'><div class='instruction-disclaimer'>Thank you for participating in our questionnaire!<br />Before you begin, here are some helpful pointers:</div></div></div>");
            content.Append("<div class='row no-gutter'><div class='col'><ul class='instruction-list'>");
            content.Append("<li class='instruction-list-item'>Your answers are automatically saved as you enter them.</li>");
            content.Append("<li class='instruction-list-item'>All information you enter will be displayed exactly as you entered it.  Be sure to verify each entry and check spelling and grammar.</li>");
            content.Append("<li class='instruction-list-item'>Open-ended questions have a limit to the number of characters that can be entered.  The character limit is displayed after each text box.</li>");
            if (recordType == QuestionnaireAgreementTermType.Staff)
            {
                content.Append("<li class='instruction-list-item'>All three references in the background section are required for your application to be considered complete.  One of the references is ideally a pastor, Bible study leader, Sunday School teacher, or equivalent.  None of the references should be a close relative.</li>");
            }
            content.Append("</ul></div></div>");
            return content.ToString();
        }

        private string CreateDefaultInstructionGreetingReadOnly(QuestionnaireAgreementTermType recordType)
        {
            StringBuilder content = new StringBuilder();
            content.Append("<div class='row'><div class='col'><h5>The time to complete your questionnaire has passed.</h5></div></div>");
            content.Append("<div class='row'><div class='col'><div class='instruction-disclaimer'>Thank you for participating.</div></div></div>");
            // The {{email-contact}} token is left as literal text; no code in this class replaces
            // it.
            content.Append("<div class='row no-gutter'><div class='col'><div class='instruction-disclaimer'>If you have any questions, please contact {{email-contact}}.</div></div></div>");
            return content.ToString();
        }
    }
}
