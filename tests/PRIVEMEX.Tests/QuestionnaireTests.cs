/*
 * Integration tests that drive the questionnaire, question and FAQ repositories and the
 * questionnaire service against the database behind TestHost.Provider, each test in its own
 * service scope. Every test builds its own rows through the static helpers at the bottom.
 * Categories and the weight row are written straight through a VGContext, and everything else goes
 * through the repositories. Tests find their own rows among shared data by GUID survey texts,
 * random headings or types, and candidate keys from NewCanK. Question keys come either from the
 * database, when a question is given key 0, or from NextQuesK, which first looks at the stored
 * keys and translations.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Services;
using Xunit;

namespace PRIVEMEX.Tests;

public class QuestionnaireTests
{
    [Fact]
    public async Task QuestionnaireHoldsItsLinkedQuestionsAndTheCandidatesAnswers()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var questions = scope.Get<IQuestionnaireQuestionRepository>();
        // The answer type and category are created first because every question written below
        // refers to both keys.
        var ansTypeK = await AddAnswerType(surveys);
        var categoryK = AddCategory("Taxes", 1);

        // The GUID in the text keeps this survey apart from surveys that other tests or earlier
        // runs leave in the database.
        var survey = new QuestionnaireModel { Text = "Survey " + Guid.NewGuid(), LastChanged = DateTime.UtcNow };
        await surveys.UpsertAsync(survey);
        // New questions: their keys, and their texts' object keys, are the database's.
        var first = NewQuestion(0, categoryK, ansTypeK, "Should taxes fall?");
        // The link rows below read first.QuesK after this call, so the upsert must fill in the
        // generated key on the model.
        await questions.UpsertAsync(first);
        var second = NewQuestion(0, categoryK, ansTypeK, "Should roads be tolled?");
        await questions.UpsertAsync(second);
        // The first question is linked at position 2 and the second at 1, so reading the links in
        // sequence order puts the roads question before the taxes question.
        await surveys.UpsertLinkAsync(new QuestionnaireQuestionLinkModel { SurveyK = survey.SurveyK, QuesK = first.QuesK, SeqInSurvey = 2 });
        await surveys.UpsertLinkAsync(new QuestionnaireQuestionLinkModel { SurveyK = survey.SurveyK, QuesK = second.QuesK, SeqInSurvey = 1 });

        var canK = NewCanK();
        await surveys.UpsertAsync(NewAnswer(canK, first.QuesK, "Yes"));
        await surveys.UpsertAsync(NewAnswer(canK, second.QuesK, "No"));

        // GetByID is expected to bring back the links with their questions and category names,
        // because the next three assertions read through them.
        var stored = await surveys.GetByID(survey.SurveyK);
        Assert.Equal(survey.Text, stored.Text);
        Assert.Equal(new[] { "Should roads be tolled?", "Should taxes fall?" },
            stored.QuestionLinks.OrderBy(l => l.SeqInSurvey).Select(l => l.Question.EnglishText));
        // The category name comes from the English translation row that AddCategory writes for the
        // category.
        Assert.All(stored.QuestionLinks, l => Assert.Equal("Taxes", l.Question.CategoryName));

        // The second argument is an include path for the answers' translation rows, which the
        // English answer texts checked next are read from.
        var answers = await surveys.GetAsync(a => a.CanK == canK, "AnsLs.TranslationDataT");
        // Ordering by QuesK gives the expected pairs only because the first question was stored
        // first and received the lower key.
        Assert.Equal(new[] { (first.QuesK, "Yes"), (second.QuesK, "No") },
            answers.OrderBy(a => a.QuesK).Select(a => (a.QuesK, a.EnglishAnsText)));

        // A single real option is scored 0 first and 100 second; its quoted text stays one JSON key.
        var matrix = System.Text.Json.JsonDocument.Parse(new QuestionnaireAnswerTypeModel { Answers = "Say \"yes\"" }.GetScoringMatrixAsJson()).RootElement;
        // Rows 0 and 1 of the matrix each hold the option under its full quoted text, so the
        // quotes were escaped when the JSON was built rather than breaking or splitting the key.
        Assert.Equal((0, 100), (matrix[0].GetProperty("Say \"yes\"").GetInt32(), matrix[1].GetProperty("Say \"yes\"").GetInt32()));
    }

    [Fact]
    public async Task ServiceMatchesTheCandidatesAnswersAndAgreementsToTheQuestionnaire()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        // Economy has category seq 2 and Courts seq 1, so the category displays are expected as
        // Courts, Economy, even though Economy's question comes first.
        var (surveyK, quesKs) = await AddSurvey(scope, ("Economy", 2, "Q1"), ("Courts", 1, "Q2"));
        // The random tag marks this test's agreement terms, since other candidate terms may
        // already be stored.
        var tag = Guid.NewGuid().ToString("N");
        // The terms are inserted with SortOrder 2 and then 1, so the expected first-then-second
        // order shows that agreements follow SortOrder, not insertion.
        await surveys.UpsertAsync(new QuestionnaireAgreementTermModel { QuestionnaireAgreementTermTypeK = DbEnums.QuestionnaireAgreementTermType.Candidate, AgreementTerm = tag + " second", SortOrder = 2 });
        await surveys.UpsertAsync(new QuestionnaireAgreementTermModel { QuestionnaireAgreementTermTypeK = DbEnums.QuestionnaireAgreementTermType.Candidate, AgreementTerm = tag + " first", SortOrder = 1 });
        // The taker is built in memory and never inserted. Its questionnaire is reached through
        // PrimaryRace.Office.Questionnaire, and its election closes the survey 30 days from today.
        var taker = new PersonModel
        {
            PersK = NewCanK(), StateK = "TX", PersRecordTypeK = (int)DbEnums.PersRecordType.Candidate,
            PrimaryRace = new RaceModel { Office = new PoliticalOfficeModel { Questionnaire = new QuestionnaireModel { SurveyK = surveyK }, Election = new ElectionModel { SurveyCloses = DateTime.Today.AddDays(30) } } },
        };
        // This answer matches the first linked question and is expected to survive unchanged.
        taker.QuestionnaireAnswers.Add(NewAnswer(taker.PersK, quesKs[0], "Kept"));
        // Question key 1 is not linked to the survey. The assertions expect the service to drop
        // this answer and to give the unanswered second question an answer with empty text.
        taker.QuestionnaireAnswers.Add(NewAnswer(taker.PersK, 1, "Orphan"));

        var service = scope.Get<IQuestionnaireService>();
        // Every service property read below is filled in by this one call.
        await service.UpdateQuestionTaker(taker);

        Assert.Equal(surveyK, service.Questionnaire.SurveyK);
        Assert.Equal(new[] { (quesKs[0], "Kept"), (quesKs[1], "") }, service.Answers.OrderBy(a => a.QuesK).Select(a => (a.QuesK, a.EnglishAnsText)));
        Assert.Equal(new[] { "Courts", "Economy" }, service.QuestionnaireCategoryDisplays.Select(c => c.CategoryName));
        Assert.Equal(new[] { tag + " first", tag + " second" }, service.Agreements.Where(a => a.StartsWith(tag)));
        // With the survey closing 30 days from now, the questionnaire is expected to be editable.
        Assert.False(service.IsReadOnly);
        // The call is also expected to store a person-to-questionnaire link, read back here
        // through the person repository.
        Assert.Equal(surveyK, (await scope.Get<IPersRepository>().GetQuestionnaireLinksByIDs(taker.PersK, surveyK)).SurveyK);

        // A new taker with no questionnaire keeps nothing of the previous one.
        await service.UpdateQuestionTaker(new PersonModel { PersK = NewCanK(), StateK = "TX", PersRecordTypeK = (int)DbEnums.PersRecordType.Candidate });
        // The assertions expect null for all three, not empty collections.
        Assert.All(new object[] { service.Answers, service.QuestionnaireCategoryDisplays, service.PersonQuestionnaireLink }, Assert.Null);
    }

    [Fact]
    public async Task ContentAndAgreementTermsAreInsertedUpdatedAndDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        // The random heading is the only thing both filters below match on, so other stored
        // content and terms stay out of the results.
        var heading = "Heading " + Random.Shared.Next(1000000);
        var content = new QuestionnaireContentModel
        {
            QuestionnaireAgreementTermType = DbEnums.QuestionnaireAgreementTermType.Judicial, QuestionnaireHeading = heading, AgreementTitle = "Title",
            AgreementPreludeBlurb = "", InstructionGreeting = "", InstructionGreetingReadOnly = "", InstructionAgreementReminderTitle = "", InstructionPreludeBlurb = "",
        };
        var term = new QuestionnaireAgreementTermModel { QuestionnaireAgreementTermTypeK = DbEnums.QuestionnaireAgreementTermType.Judicial, AgreementTerm = heading, SortOrder = 1 };
        // Both filters are lists of expressions over the stored entity types, not over the models.
        var contentFilter = new List<Expression<Func<QuestionnaireContentT, bool>>> { c => c.QuestionnaireHeading == heading };
        var termFilter = new List<Expression<Func<QuestionnaireAgreementTermT, bool>>> { t => t.AgreementTerm == heading };

        // These first upserts insert new rows. The same calls on the read-back models further down
        // update them, and Assert.Single shows that no second row appears.
        await surveys.UpsertAsync(content);
        await surveys.UpsertAsync(term);
        var storedContent = Assert.Single(await surveys.GetAsync(contentFilter));
        var storedTerm = Assert.Single(await surveys.GetAsync(termFilter));
        // The term type comes back as the same enum value it was given.
        Assert.Equal(DbEnums.QuestionnaireAgreementTermType.Judicial, storedContent.QuestionnaireAgreementTermType);

        storedContent.AgreementTitle = "Changed";
        storedTerm.SortOrder = 5;
        await surveys.UpsertAsync(storedContent);
        await surveys.UpsertAsync(storedTerm);
        Assert.Equal("Changed", Assert.Single(await surveys.GetAsync(contentFilter)).AgreementTitle);
        Assert.Equal(5, Assert.Single(await surveys.GetAsync(termFilter)).SortOrder);

        // Delete is given the read-back models, which carry the keys the rows were stored under.
        await surveys.Delete(storedContent);
        await surveys.Delete(storedTerm);
        Assert.Empty(await surveys.GetAsync(contentFilter));
        Assert.Empty(await surveys.GetAsync(termFilter));
    }

    [Fact]
    public async Task RenumberingGroupsQuestionsByCategoryAndKeepsTheirOrderWithin()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        // AddSurvey links A, B and C at sequence 1, 2 and 3, so links[0..2] are A, B and C,
        // provided GetLinksBySurveyK returns links in sequence order.
        var (surveyK, quesKs) = await AddSurvey(scope, ("Later", 2, "A"), ("Later", 2, "B"), ("Sooner", 1, "C"));
        var links = (await surveys.GetLinksBySurveyK(surveyK)).ToList();
        // The new sequences 5, 1 and 9 put B ahead of A within the Later category and leave C last
        // overall.
        links[0].SeqInSurvey = 5;
        links[1].SeqInSurvey = 1;
        links[2].SeqInSurvey = 9;
        foreach (var link in links) await surveys.UpsertLinkAsync(link);

        // Renumbering is expected to order by category seq first (Sooner 1, Later 2) and then by
        // current sequence within a category. That gives C, then B (at 1), then A (at 5), numbered
        // 1, 2 and 3.
        await surveys.RenumberSequence(new QuestionnaireModel { SurveyK = surveyK });

        Assert.Equal(new[] { (quesKs[2], 1), (quesKs[1], 2), (quesKs[0], 3) },
            (await surveys.GetLinksBySurveyK(surveyK)).Select(l => (l.QuesK, (int)l.SeqInSurvey)));
    }

    [Fact]
    public async Task ALinkIsInsertedMovedAndRemovedAndTheQuestionnaireDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var (surveyK, quesKs) = await AddSurvey(scope, ("Links", 1, "A"), ("Links", 1, "B"));
        // The link is removed by its survey and question keys alone.
        await surveys.DeleteLinksAsync(new QuestionnaireQuestionLinkModel { SurveyK = surveyK, QuesK = quesKs[1] });
        Assert.Equal(new[] { quesKs[0] }, (await surveys.GetLinksBySurveyK(surveyK)).Select(l => l.QuesK));

        var link = new QuestionnaireQuestionLinkModel { SurveyK = surveyK, QuesK = quesKs[1], SeqInSurvey = 7 };
        // The link is inserted at 7. The second upsert of the same pair moves it to 8 rather than
        // adding a row, as the two-element result shows.
        await surveys.UpsertLinkAsync(link);
        link.SeqInSurvey = 8;
        await surveys.UpsertLinkAsync(link);
        Assert.Equal(new[] { (quesKs[0], 1), (quesKs[1], 8) }, (await surveys.GetLinksBySurveyK(surveyK)).Select(l => (l.QuesK, (int)l.SeqInSurvey)));

        // A model holding only the key is enough to delete the survey, after which GetByID returns
        // null.
        await surveys.DeleteAsync(new QuestionnaireModel { SurveyK = surveyK });
        Assert.Null(await surveys.GetByID(surveyK));
    }

    [Fact]
    public async Task CopyTakesTheNextFreeNameAndTheSameQuestionLinks()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var (surveyK, quesKs) = await AddSurvey(scope, ("Copied", 1, "A"), ("Copied", 1, "B"));
        var original = await surveys.GetByID(surveyK);
        // A survey already named with " (2)" is stored first, so the copy must skip that name.
        await surveys.UpsertAsync(new QuestionnaireModel { Text = original.Text + " (2)", LastChanged = DateTime.UtcNow });

        // CopyAsync is expected to name the copy with the next free suffix, " (3)" here, and to
        // link the same questions in the same order.
        await surveys.CopyAsync(original);

        var copy = Assert.Single(await surveys.GetAsync((SurveyT s) => s.Text == original.Text + " (3)"));
        Assert.Equal(quesKs, (await surveys.GetLinksBySurveyK(copy.SurveyK)).Select(l => l.QuesK));
    }

    [Fact]
    public async Task QuestionQueriesFollowTheSurveyLinksAndLeaveOutPrivateQuestions()
    {
        using var scope = TestHost.Provider.CreateScope();
        var questions = scope.Get<IQuestionnaireQuestionRepository>();
        var (surveyK, quesKs) = await AddSurvey(scope, ("Public", 1, "Open"), ("Public", 1, "Closed"));
        // GetByID on the question repository is synchronous, unlike the survey repository's
        // GetByID.
        var closed = questions.GetByID(quesKs[1]);
        closed.AnsIsPublic = false;
        await questions.UpdateAsync(closed);

        // By default only questions with public answers are returned; publicOnly: false returns
        // both, in link order.
        Assert.Equal(new[] { quesKs[0] }, (await questions.GetQuestionsForSurveyK(surveyK)).Select(q => q.QuesK));
        Assert.Equal(quesKs, (await questions.GetQuestionsForSurveyK(surveyK, publicOnly: false)).Select(q => q.QuesK));
        // The reverse query still finds the questionnaire for a question whose answers are
        // private.
        Assert.Equal(surveyK, Assert.Single(await questions.GetQuestionnairesForQuesK(quesKs[1])).SurveyK);

        // After the question is deleted, the survey's full question list no longer yields it.
        await questions.Delete(closed);
        Assert.Null(questions.GetByID(quesKs[1]));
        Assert.Equal(new[] { quesKs[0] }, (await questions.GetQuestionsForSurveyK(surveyK, publicOnly: false)).Select(q => q.QuesK));
    }

    [Fact]
    public async Task AnAnswerIsUpdatedInPlaceAndDeletedByCandidateAndQuestion()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var canK = NewCanK();
        // The NewCanK key makes the CanK filter see only this test's answer.
        await surveys.UpsertAsync(NewAnswer(canK, 4001, "First"));
        var stored = Assert.Single(await surveys.GetAsync(a => a.CanK == canK, "AnsLs.TranslationDataT"));

        // The edit goes through the English translation row and AnsIndex of the read-back answer.
        stored.EnglishLanguage.TranslationAnsTextData.Value = "Second";
        stored.AnsIndex = 3;
        await surveys.UpsertAsync(stored);
        var updated = Assert.Single(await surveys.GetAsync(a => a.CanK == canK, "AnsLs.TranslationDataT"));
        // AnsK is unchanged, which shows that the upsert updated the stored row instead of adding
        // a new answer.
        Assert.Equal((stored.AnsK, "Second", (byte)3), (updated.AnsK, updated.EnglishAnsText, updated.AnsIndex));

        // The delete model carries only the candidate and question keys, not AnsK.
        await surveys.Delete(new QuestionnaireAnswerModel { CanK = canK, QuesK = 4001 });
        Assert.Empty(await surveys.GetAsync(a => a.CanK == canK));
    }

    [Fact]
    public async Task AnswersAreCountedAndTracedToTheCandidatesInTheQuestionnairesRaces()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var elections = scope.Get<IElectionRepository>();
        var (surveyK, quesKs) = await AddSurvey(scope, ("Counted", 1, "A"), ("Counted", 1, "B"));
        // The office carries the survey key, which ties the survey to the race and candidate
        // created below. Each language row gets a translation object for the office-level alert
        // before insert.
        var office = new PoliticalOfficeModel { ElecK = -surveyK, OfficeLevelK = (int)DbEnums.OfficeLevel.State, OfficeTypeK = (int)DbEnums.OfficeType.StateSenate, Text = "State Senator", SurveyK = surveyK };
        foreach (var l in office.Languages)
            l.TranslationOfficeLevelAlertData = TranslationFactory.NewTranslationDataModel(l, l.OfficeLevelAlertK);
        await elections.InsertOffice(office);
        var race = new RaceModel { OfficeK = office.OfficeK, DistrictInt = 5, DistrictSuffix = "", PlaceSuffix = "", GeoAreaName = "", Text = "State Senator, District 5" };
        foreach (var l in race.Languages)
            l.TranslationRaceAlertData = TranslationFactory.NewTranslationDataModel(l, l.RaceAlertK);
        await elections.InsertRace(race);
        var candidate = await scope.Get<IPersRepository>().Insert(new PersonModel
        {
            First = "Ada", Last = "Answer", LastFirst = "Answer, Ada", StateK = "TX", RaceK = race.RaceK, PersRecordTypeK = (int)DbEnums.PersRecordType.Candidate,
        });
        // Two answers come from the race's candidate. The third comes from a fresh candidate key
        // that belongs to no race and is left out of both checks below.
        await surveys.UpsertAsync(NewAnswer(candidate.PersK, quesKs[0], "Yes"));
        await surveys.UpsertAsync(NewAnswer(candidate.PersK, quesKs[1], "No"));
        await surveys.UpsertAsync(NewAnswer(NewCanK(), quesKs[1], "Not in the race"));

        // The count is 2, one for each answer by the candidate in this questionnaire's race. A
        // null questionnaire gives 0.
        Assert.Equal(2, await surveys.GetAnsweredCount(new QuestionnaireModel { SurveyK = surveyK }));
        Assert.Equal(0, await surveys.GetAnsweredCount(null));
        // Both candidates answered the second question, but only the one in the office's race is
        // returned.
        Assert.Equal(new[] { "Answer, Ada" }, (await scope.Get<IQuestionnaireQuestionRepository>().GetCandiatesForQuesK(quesKs[1])).Select(p => p.LastFirst));
    }

    [Fact]
    public async Task FaqEntriesPageNewestFirstAndKeepTheirSequenceOnUpdate()
    {
        using var scope = TestHost.Provider.CreateScope();
        var faq = scope.Get<IQuestionAnswerRepository>();
        // The random type is what the filter below matches, so only these three entries are paged
        // and reread.
        var type = "T" + Random.Shared.Next(1000000);
        var tag = new QuestionAnswerTagModel { Description = type };
        foreach (var l in tag.Languages)
            l.TranslationTextData = TranslationFactory.NewTranslationDataModel(l, l.TextK);
        // This English tag text is what EnglishTagsCsv reports for every entry at the end.
        tag.EnglishLanguage!.TranslationTextData!.Value = "Voting";
        await faq.UpsertAsync(tag);
        var entries = new List<QuestionAnswerModel>();
        foreach (var question in new[] { "Q1", "Q2", "Q3" })
        {
            // A new entry without a sequence gets the next one after the highest stored.
            var entry = new QuestionAnswerModel { QA_Type = type, Sequence = question == "Q1" ? 1 : null };
            foreach (var l in entry.Languages)
            {
                l.TranslationQuestionData = TranslationFactory.NewTranslationDataModel(l, l.QuestionK);
                l.TranslationAnswerData = TranslationFactory.NewTranslationDataModel(l, l.AnswerK);
            }
            entry.EnglishLanguage.TranslationQuestionData!.Value = question;
            entry.EnglishLanguage.TranslationAnswerData!.Value = "A" + question;
            // The link uses the tag key that the upsert above filled in.
            entry.QuestionAnswerTagLinks.Add(new QuestionAnswerTagQuestionAnswerLink { QuestionAnswerTagK = tag.QuestionAnswerTagK });
            await faq.UpsertAsync(entry);
            entries.Add(entry);
        }
        var filter = new List<Expression<Func<QuestionAnswerN, bool>>> { q => q.QA_Type == type };

        // Three entries in pages of 2 make 2 pages. Page 2 holds only Q1, so entries come highest
        // sequence first: Q3 and Q2 are on page 1.
        var page = await faq.GetPagedItemsAsync(filter, page: 2, pageSize: 2);
        Assert.Equal((3, 2), (page.TotalCount, page.NumPages));
        Assert.Equal(new[] { "Q1" }, page.Results.Select(r => r.EnglishQuestion));

        // The stored sequence is kept to check that an update with a null sequence leaves the
        // entry's sequence as it was.
        var sequence = entries[0].Sequence;
        entries[0].Sequence = null;
        entries[0].EnglishLanguage.TranslationAnswerData!.Value = "Changed";
        await faq.UpsertAsync(entries[0]);
        // The include path loads the question and answer translations and the tags with their
        // translations, all read by the assertions below.
        var reread = await faq.GetAsync(filter, "QuestionAnswerLs.TranslationDataT,QuestionAnswerLs.TranslationDataTNavigation,QuestionAnswerTagQuestionAnswerRs.QuestionAnswerTagKNavigation.QuestionAnswerTagLs.TranslationDataT");
        Assert.Equal(new[] { ("Q3", "AQ3"), ("Q2", "AQ2"), ("Q1", "Changed") }, reread.Select(r => (r.EnglishQuestion, r.EnglishAnswer)));
        Assert.Equal(sequence, reread.Last().Sequence);
        Assert.All(reread, r => Assert.Equal("Voting", r.EnglishTagsCsv));
    }

    /// <summary>
    /// A stored survey linking one new question per (category, category seq, text), in that order.
    /// </summary>
    internal static async Task<(int SurveyK, int[] QuesKs)> AddSurvey(IServiceScope scope, params (string Category, int Seq, string Text)[] questionList)
    {
        var surveys = scope.Get<IQuestionnaireRepository>();
        var questions = scope.Get<IQuestionnaireQuestionRepository>();
        var ansTypeK = await AddAnswerType(surveys);
        var survey = new QuestionnaireModel { Text = "Survey " + Guid.NewGuid(), LastChanged = DateTime.UtcNow };
        await surveys.UpsertAsync(survey);
        var categories = new Dictionary<string, int>();
        var quesKs = new List<int>();
        foreach (var (category, seq, text) in questionList)
        {
            // A category name is created the first time it appears, with that entry's seq. Later
            // entries with the same name reuse it and their seq is ignored, so ("Later", 2, "A")
            // and ("Later", 2, "B") share one category.
            if (!categories.ContainsKey(category)) categories[category] = AddCategory(category, seq);
            // Keys here come from NextQuesK rather than from the database.
            var question = NewQuestion(NextQuesK(), categories[category], ansTypeK, text);
            await questions.UpsertAsync(question);
            // The link sequence is the question's 1-based position in the list, so the third
            // question gets 3.
            await surveys.UpsertLinkAsync(new QuestionnaireQuestionLinkModel { SurveyK = survey.SurveyK, QuesK = question.QuesK, SeqInSurvey = (byte)(quesKs.Count + 1) });
            quesKs.Add(question.QuesK);
        }
        return (survey.SurveyK, quesKs.ToArray());
    }

    /// <summary>
    /// The counter is static and shared by every test in the process; the first NewCanK call
    /// returns 900001.
    /// </summary>
    private static int lastCanK = 900000;

    /// <summary>
    /// A candidate key no other test of the run uses.
    /// </summary>
    internal static int NewCanK() => Interlocked.Increment(ref lastCanK);

    /// <summary>
    /// A question key above the reserved ones (1 to 99) and below the multiple-choice ones, with the
    /// weight row a question refers to.
    /// </summary>
    internal static int NextQuesK()
    {
        using var vg = DbContextFactory.NewContext<VGContext>();
        // The row is added only when missing, so repeated calls leave one row with this key.
        if (!vg.WeightNs.Any(w => w.WeightK == 10))
        {
            vg.WeightNs.Add(new WeightN { WeightK = 10, Text = "Normal" });
            vg.SaveChanges();
        }
        // Keys of deleted questions keep their translations, so a new key passes those too.
        var translated = vg.TranslationDataTs.Where(t => t.TranslatableTableK == 160).Max(t => t.ObjectIntK) ?? 0;
        // The result is the larger of the highest question key and the highest translated object
        // key, plus one, and never below 100. With no rows both are 0 and the result is 100; with
        // 150 and 180 it is 181.
        return Math.Max(100, Math.Max(vg.QuesTs.Max(q => (int?)q.QuesK) ?? 0, translated) + 1);
    }

    internal static async Task<int> AddAnswerType(IQuestionnaireRepository surveys)
    {
        // An active free-text answer type with no answer options; its key comes back from the
        // upsert.
        var answerType = new QuestionnaireAnswerTypeModel { Text = "Free text", ControlTypeK = "T", Answers = "", Active = true };
        await surveys.UpsertAsync(answerType);
        return answerType.AnsTypeK;
    }

    internal static int AddCategory(string text, int seq)
    {
        using var vg = DbContextFactory.NewContext<VGContext>();
        // The category is saved on its own first, so its generated CategoryK exists for the
        // translation and language rows that point to it.
        var category = new CategoryN { Seq = seq };
        vg.CategoryNs.Add(category);
        vg.SaveChanges();
        vg.TranslationDataTs.Add(new TranslationDataT { TranslatableTableK = 80, TranslatableFieldK = 1, CultureInfoK = "en-US", ObjectIntK = category.CategoryK, Value = text });
        vg.CategoryLs.Add(new CategoryL { CategoryK = category.CategoryK, CultureInfoK = "en-US", TranslatableTableK = 80, TextK = 1 });
        // The second save writes the English translation and language rows together.
        vg.SaveChanges();
        return category.CategoryK;
    }

    internal static QuestionnaireQuestionModel NewQuestion(int quesK, int categoryK, int ansTypeK, string text)
    {
        var question = new QuestionnaireQuestionModel { QuesK = quesK, CategoryK = categoryK, AnsTypeK = ansTypeK };
        foreach (var l in question.Languages)
        {
            // Each language row gets the question key and translation objects for the text and the
            // empty message; only the English text is filled in.
            l.QuesK = quesK;
            l.TranslationTextData = TranslationFactory.NewTranslationDataModel(l, l.TextK);
            l.TranslationEmptyMsgData = TranslationFactory.NewTranslationDataModel(l, l.EmptyMsgK);
        }
        question.EnglishLanguage.TranslationTextData.Value = text;
        return question;
    }

    internal static QuestionnaireAnswerModel NewAnswer(int canK, int quesK, string text)
    {
        var answer = new QuestionnaireAnswerModel { CanK = canK, QuesK = quesK, StaffSources = "" };
        // Every language gets an answer-text translation object, but only the English one is given
        // the text.
        foreach (var l in answer.Languages)
            l.TranslationAnsTextData = TranslationFactory.NewTranslationDataModel(l, l.AnsTextK);
        answer.EnglishLanguage.TranslationAnsTextData.Value = text;
        return answer;
    }
}
