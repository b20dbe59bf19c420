/*
 * Integration tests for endorsers and their candidate links, questionnaire notes, articles with
 * tags, and issue articles. Each is written through its repository and read back with the
 * navigation paths its translated texts need. Texts live in translation rows per language. The
 * article and issue helpers at the bottom therefore create translation data for every text field
 * of every language before storing, and put the given text only into the English one. Text
 * prefixes and icon names built from new GUIDs keep each test's rows separate.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class NotesAndArticlesTests
{
    [Fact]
    public async Task EndorsersNotesArticlesAndIssueArticlesAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var endorsers = scope.Get<IEndorserRepository>();
        var notes = scope.Get<INoteRepository>();
        var articles = scope.Get<IArticleRepository>();
        var issues = scope.Get<IIssueArticleRepository>();
        // canK ties this test's endorser links and notes together, so the reads below filter to
        // them.
        var canK = QuestionnaireTests.NewCanK();
        var tag = Guid.NewGuid().ToString("N");

        var first = NewEndorser(tag + " A");
        var second = NewEndorser(tag + " B");
        await endorsers.UpsertAsync(first);
        await endorsers.UpsertAsync(second);
        // Endorsers get their keys from the database, so they are read back by the GUID prefix;
        // sorting by text makes stored[0] the A endorser.
        var stored = (await endorsers.GetAsync((EndorserT e) => e.Text.StartsWith(tag))).OrderBy(e => e.Text).ToList();
        // Links are stored through the same repository; the overload called follows the model
        // type.
        await endorsers.UpsertAsync(new EndorserCandidateLink { CanK = canK, EndorserK = stored[0].EndorserK, EndorseVal = 1 });
        await endorsers.UpsertAsync(new EndorserCandidateLink { CanK = canK, EndorserK = stored[1].EndorserK, EndorseVal = 2 });

        await notes.UpsertAsync(NewNote(canK, 3001, "First note", 1));
        await notes.UpsertAsync(NewNote(canK, 3002, "Second note", 2));

        await articles.UpsertAsync(NewArticle(tag + "-1", "Title one", "Contents one"));
        await articles.UpsertAsync(NewArticle(tag + "-2", "Title two", "Contents two"));

        await issues.UpsertAsync(NewIssueArticle(tag + "-1.png", "Issue one", "Body one"));
        await issues.UpsertAsync(NewIssueArticle(tag + "-2.png", "Issue two", "Body two"));

        Assert.Equal(new[] { tag + " A", tag + " B" }, stored.Select(e => e.Text));
        // EndorseVal is a byte, so the expected tuples cast 1 and 2 to byte to match the element
        // type compared.
        Assert.Equal(new[] { (stored[0].EndorserK, (byte)1), (stored[1].EndorserK, (byte)2) },
            (await endorsers.GetAsync((EndorserR r) => r.CanK == canK)).OrderBy(r => r.EndorseVal).Select(r => (r.EndorserK, r.EndorseVal)));
        // The include loads the note translation rows that EnglishText reads; sorting by SortOrder
        // gives 1 then 2.
        Assert.Equal(new[] { "First note", "Second note" },
            (await notes.GetAsync(n => n.CanK == canK, "NoteLs.TranslationDataT")).OrderBy(n => n.SortOrder).Select(n => n.EnglishText));
        Assert.Equal(new[] { ("Title one", "Contents one"), ("Title two", "Contents two") },
            (await articles.GetAsync(new List<Expression<Func<ArticleT, bool>>> { a => a.PageName.StartsWith(tag) }, ArticleLanguages))
                .OrderBy(a => a.PageName).Select(a => (a.EnglishTitle, a.EnglishContents)));
        // Issue articles have no caller-chosen name, so the icon URL carries the GUID prefix used
        // for filtering.
        Assert.Equal(new[] { ("Issue one", "Body one"), ("Issue two", "Body two") },
            (await issues.GetAsync(new List<Expression<Func<IssueArticleT, bool>>> { i => i.IconURL.StartsWith(tag) }, IssueLanguages))
                .OrderBy(i => i.IconURL).Select(i => (i.EnglishTitle, i.EnglishBody)));
    }

    [Fact]
    public async Task EndorserAndItsCandidateLinkAreUpdatedAndDeletedByTheirKeys()
    {
        using var scope = TestHost.Provider.CreateScope();
        var endorsers = scope.Get<IEndorserRepository>();
        var text = "Endorser " + Guid.NewGuid();
        await endorsers.UpsertAsync(NewEndorser(text));
        // Assert.Single checks for exactly one match and returns it, which gives the stored key.
        var endorser = Assert.Single(await endorsers.GetAsync((EndorserT e) => e.Text == text));
        await endorsers.UpsertAsync(new EndorserCandidateLink { CanK = 11, EndorserK = endorser.EndorserK, EndorseVal = 1 });

        endorser.Title = "Chair";
        // The endorser and its link are changed and upserted separately, each by its own key.
        await endorsers.UpsertAsync(endorser);
        var link = Assert.Single(await endorsers.GetAsync((EndorserR r) => r.EndorserK == endorser.EndorserK));
        link.EndorseVal = 3;
        await endorsers.UpsertAsync(link);
        // GetEndorserBallotMeasureAsync takes an endorser filter and returns the endorser with the
        // updated title.
        Assert.Equal("Chair", Assert.Single(await endorsers.GetEndorserBallotMeasureAsync(e => e.Text == text)).Title);
        Assert.Equal((byte)3, Assert.Single(await endorsers.GetAsync((EndorserR r) => r.EndorserK == endorser.EndorserK)).EndorseVal);
        // A fresh link model with the same CanK and EndorserK updates the existing link instead of
        // adding one, so one link remains, now with value 2.
        await endorsers.UpsertAsync(new EndorserCandidateLink { CanK = 11, EndorserK = endorser.EndorserK, EndorseVal = 2 });
        Assert.Equal((byte)2, Assert.Single(await endorsers.GetAsync((EndorserR r) => r.EndorserK == endorser.EndorserK)).EndorseVal);

        // Deleting a link for CanK 12, which was never stored, does not throw and leaves the CanK
        // 11 link in place.
        await endorsers.Delete(new EndorserCandidateLink { CanK = 12, EndorserK = endorser.EndorserK });
        Assert.Single(await endorsers.GetAsync((EndorserR r) => r.EndorserK == endorser.EndorserK));
        // The link is deleted before the endorser, and both are gone afterwards.
        await endorsers.Delete(link);
        await endorsers.Delete(endorser);
        Assert.Empty(await endorsers.GetAsync((EndorserR r) => r.EndorserK == endorser.EndorserK));
        Assert.Empty(await endorsers.GetAsync((EndorserT e) => e.Text == text));
    }

    [Fact]
    public async Task NoteTextIsUpdatedInPlaceAndTheNoteDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var notes = scope.Get<INoteRepository>();
        var note = NewNote(QuestionnaireTests.NewCanK(), 3001, "Draft", 1);
        await notes.UpsertAsync(note);

        // The note text lives in the English translation data, so it is changed there rather than
        // on the note itself.
        note.EnglishLanguage.TranslationNoteTextData.Value = "Final";
        note.SortOrder = 4;
        await notes.UpsertAsync(note);
        var stored = await notes.GetByIDAsync(note.NoteK, "NoteLs.TranslationDataT");
        // The count of 2 checks that the update kept the note's two language rows instead of
        // adding new ones.
        Assert.Equal(("Final", 4, 2), (stored.EnglishText, stored.SortOrder, stored.Languages.Count));

        notes.Delete(note);
        Assert.Null(await notes.GetByIDAsync(note.NoteK));
    }

    [Fact]
    public async Task QuestionnaireNotesComeBySortOrderThenNewestAndAreSharedOutPerQuestion()
    {
        using var scope = TestHost.Provider.CreateScope();
        var surveys = scope.Get<IQuestionnaireRepository>();
        var people = scope.Get<IPersRepository>();
        // The second item returned holds the new question keys; only the first question gets
        // notes.
        var (_, quesKs) = await QuestionnaireTests.AddSurvey(scope, ("Notes", 1, "Noted"), ("Notes", 1, "Unnoted"));
        var author = await people.Insert(new PersonModel { First = "Ann", Last = "Author", LastFirst = "Author, Ann", StateK = "TX" });
        var candidate = await people.Insert(new PersonModel { First = "Cal", Last = "Candidate", LastFirst = "Candidate, Cal", StateK = "TX" });
        // Three notes on the first question: Older and Newer share sort order 1 and differ only by
        // day, and Last has sort order 2.
        foreach (var (text, sortOrder, day) in new[] { ("Older", 1, 1), ("Newer", 1, 2), ("Last", 2, 3) })
        {
            var note = NoteModel.CreateNewNote(quesKs[0], author.PersK, candidate.PersK, new DateTime(2027, 1, day), sortOrder: sortOrder);
            // The image is set to an empty array before storing, as NewNote does.
            note.Image = Array.Empty<byte>();
            note.EnglishLanguage.TranslationNoteTextData.Value = text;
            await surveys.UpsertAsync(note);
        }

        // Notes come by sort order, then newest date first: within sort order 1 the day-2 note
        // Newer precedes the day-1 note Older, and Last with sort order 2 ends the list.
        Assert.Equal(new[] { "Newer", "Older", "Last" }, (await surveys.GetQuestionnaireNotes(candidate.PersK)).Select(n => n.EnglishText));
        // Passing the second question key limits the result to that question, which has no notes.
        Assert.Empty(await surveys.GetQuestionnaireNotes(candidate.PersK, quesKs[1]));
        candidate.SurveyQuesAnswers = quesKs.Select(k => new SurveyQuesAnswer { QuesK = k }).ToList();
        // Notes are shared out to each answer by its question key. The answer without notes must
        // get an empty list, not null, because Count is read and expected to be 0.
        await surveys.LoadNotesForSurveyQuestions(candidate);
        Assert.Equal(new[] { 3, 0 }, candidate.SurveyQuesAnswers.Select(a => a.Notes!.Count));
        // The Author navigation is loaded with the notes, so its LastFirst name is readable.
        Assert.Equal("Author, Ann", (await surveys.GetQuestionnaireNotes(candidate.PersK)).First().Author.LastFirst);
    }

    [Fact]
    public async Task ArticleUpdateKeepsEachTextInItsOwnField()
    {
        using var scope = TestHost.Provider.CreateScope();
        var articles = scope.Get<IArticleRepository>();
        var article = NewArticle("page-" + Guid.NewGuid(), "Title", "Contents");
        // english is the language object the article holds, so edits through it reach the model
        // that is upserted.
        var english = article.EnglishLanguage;
        english.TranslationSubtitleData!.Value = "Subtitle";
        english.TranslationNewsTeaserData!.Value = "News";
        english.TranslationSocialMediaTeaserData!.Value = "Social";
        english.TranslationTwitterTeaserData!.Value = "Twitter";
        await articles.UpsertAsync(article);

        english.TranslationTitleData!.Value = "New title";
        // Only the title changes on the second upsert; the read below expects each of the six
        // texts to stay in its own field.
        await articles.UpsertAsync(article);

        var stored = await articles.GetByIDAsync(article.ArticleK, ArticleLanguages);
        Assert.Equal(new[] { "New title", "Subtitle", "Contents", "News", "Social", "Twitter" },
            new[] { stored.EnglishTitle, stored.EnglishSubTitle, stored.EnglishContents, stored.EnglishNewsTeaser, stored.EnglishSocialMediaTeaser, stored.EnglishTwitterTeaser });
    }

    [Fact]
    public async Task ArticlesPageNewestFirstAndAreFoundByPageNameWithTheirTags()
    {
        using var scope = TestHost.Provider.CreateScope();
        var articles = scope.Get<IArticleRepository>();
        var prefix = "paged-" + Guid.NewGuid().ToString("N");
        var tag = new ArticleTagModel { Description = prefix };
        // The tag's languages need translation data for their text before the English value can be
        // set.
        foreach (var l in tag.Languages)
            l.TranslationTextData = TranslationFactory.NewTranslationDataModel(l, l.TextK);
        tag.EnglishLanguage!.TranslationTextData!.Value = "Elections";
        await articles.UpsertAsync(tag);
        // Day 2 is inactive, and the articles are stored out of date order, so the paged read must
        // sort them itself.
        foreach (var (day, active) in new[] { (1, true), (3, true), (2, false) })
        {
            var article = NewArticle($"{prefix}-{day}", "Title " + day, "");
            article.PublicationDate = new DateTime(2027, 3, day);
            article.IsActive = active;
            article.ArticleTagLinks!.Add(new ArticleTagArticleLink { ArticleTagK = tag.ArticleTagK });
            await articles.UpsertAsync(article);
        }
        var filter = new List<Expression<Func<ArticleT, bool>>> { a => a.PageName.StartsWith(prefix) };

        // Page 1 of size 2 counts all three matches, the inactive one included, and returns the
        // two newest by publication date: day 3, then day 2.
        var page = await articles.GetPagedArticleLitesByExpAsync(filter, page: 1, pageSize: 2);
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(new[] { ("Title 3", "Elections"), ("Title 2", "Elections") }, page.Results.Select(a => (a.EnglishTitle, a.EnglishTagsCsv)));
        // The page name is passed upper-cased and with surrounding spaces, yet it still finds the
        // day-1 article, so the lookup trims it and ignores case. The tag link comes back with the
        // article.
        var found = await articles.FindArticleAsync($" {prefix.ToUpper()}-1 ", ArticleLanguages);
        Assert.Equal(("Title 1", tag.ArticleTagK), (found.EnglishTitle, Assert.Single(found.ArticleTagLinks!).ArticleTagK));
        // An empty name finds nothing and returns null.
        Assert.Null(await articles.FindArticleAsync(""));
        // GetArticleLitesAsync leaves out the inactive day-2 article by default and includes it
        // when passed false.
        Assert.DoesNotContain((await articles.GetArticleLitesAsync()), a => a.PageName == prefix + "-2");
        Assert.Contains((await articles.GetArticleLitesAsync(false)), a => a.PageName == prefix + "-2");
    }

    [Fact]
    public async Task IssueArticleAndItsLanguageAreUpdatedThenTheArticleDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var issues = scope.Get<IIssueArticleRepository>();
        var icon = Guid.NewGuid() + ".png";
        var issue = await AddIssueArticle(issues, icon, "Life", "Body");
        var byIcon = new List<Expression<Func<IssueArticleT, bool>>> { i => i.IconURL == icon };
        // The English language row of this issue article is selected by article key and culture.
        var english = new List<Expression<Func<IssueArticleL, bool>>> { l => l.IssueArticleK == issue.IssueArticleK && l.CultureInfoK == "en-US" };

        // Only the TranslationDataT3 navigation is loaded before the title is edited; the body is
        // checked afterwards to be unchanged by the language upsert.
        var language = Assert.Single(await issues.GetAsync(english, "TranslationDataT3"));
        language.TranslationTitleData.Value = "Liberty";
        await issues.UpsertAsync(language);
        var read = Assert.Single(await issues.GetAsync(byIcon, IssueLanguages));
        // The article itself is then updated through the read model, and the stored row must keep
        // the new title.
        read.IsActive = false;
        await issues.UpsertAsync(read);
        var stored = Assert.Single(await issues.GetAsync(byIcon, IssueLanguages));
        Assert.Equal(("Liberty", "Body", false), (stored.EnglishTitle, stored.EnglishBody, stored.IsActive));

        // DeleteAsync with the model AddIssueArticle returned removes the article, so the icon
        // filter finds nothing.
        await issues.DeleteAsync(issue);
        Assert.Empty(await issues.GetAsync(byIcon));
    }

    /// <summary>
    /// Include paths for all six translation navigations under each article language, passed
    /// wherever English article texts are read.
    /// </summary>
    private const string ArticleLanguages = "ArticleLs.TranslationDataT,ArticleLs.TranslationDataT1,ArticleLs.TranslationDataT2,ArticleLs.TranslationDataT3,ArticleLs.TranslationDataT4,ArticleLs.TranslationDataTNavigation";
    /// <summary>
    /// The same six translation navigations, under each issue article language.
    /// </summary>
    private const string IssueLanguages = "IssueArticleLs.TranslationDataT,IssueArticleLs.TranslationDataT1,IssueArticleLs.TranslationDataT2,IssueArticleLs.TranslationDataT3,IssueArticleLs.TranslationDataT4,IssueArticleLs.TranslationDataTNavigation";

    /// <summary>
    /// Every string field gets an empty string instead of being left unset, and importance and
    /// status are enum values cast to byte.
    /// </summary>
    internal static EndorserModel NewEndorser(string text) => new()
    {
        Text = text, Title = "", Description = "", Url = "", UrlFacebook = "", ContactInfo = "", Notes = "", NotesContactLog = "",
        ImportanceK = (byte)DbEnums.Importance.High, EndorserStatusK = (byte)DbEnums.EndorserStatus.Active,
    };

    internal static NoteModel NewNote(int canK, int quesK, string text, int sortOrder)
    {
        // The note is dated today and given an empty image; only its English text is filled.
        var note = NoteModel.CreateNewNote(quesK, 1, canK, DateTime.Today, sortOrder: sortOrder);
        note.Image = Array.Empty<byte>();
        note.EnglishLanguage.TranslationNoteTextData.Value = text;
        return note;
    }

    internal static ArticleModel NewArticle(string pageName, string title, string contents)
    {
        var article = new ArticleModel { PageName = pageName, IsActive = true, PublicationDate = DateTime.Today };
        // Each language gets new translation data for all six text keys; the keys are nullable, so
        // .Value throws if a language lacks one.
        foreach (var l in article.Languages!)
        {
            l.TranslationTitleData = TranslationFactory.NewTranslationDataModel(l, l.TitleK!.Value);
            l.TranslationSubtitleData = TranslationFactory.NewTranslationDataModel(l, l.SubtitleK!.Value);
            l.TranslationContentsData = TranslationFactory.NewTranslationDataModel(l, l.ContentsK!.Value);
            l.TranslationNewsTeaserData = TranslationFactory.NewTranslationDataModel(l, l.NewsTeaserK!.Value);
            l.TranslationSocialMediaTeaserData = TranslationFactory.NewTranslationDataModel(l, l.SocialMediaTeaserK!.Value);
            l.TranslationTwitterTeaserData = TranslationFactory.NewTranslationDataModel(l, l.TwitterTeaserK!.Value);
        }
        // Only the English title and contents get values; the other fields keep what the new
        // translation data holds.
        article.EnglishLanguage.TranslationTitleData!.Value = title;
        article.EnglishLanguage.TranslationContentsData!.Value = contents;
        return article;
    }

    /// <summary>
    /// An issue article is stored bare first; its languages, which carry the new key, are then
    /// given their texts and stored one by one.
    /// </summary>
    internal static async Task<IssueArticleModel> AddIssueArticle(IIssueArticleRepository issues, string iconUrl, string title, string body)
    {
        var issue = new IssueArticleModel { IconURL = iconUrl };
        // Storing the article first gives it the key its language rows are then found by.
        await issues.UpsertAsync(issue);
        foreach (var l in await issues.GetAsync(new List<Expression<Func<IssueArticleL, bool>>> { l => l.IssueArticleK == issue.IssueArticleK }))
        {
            AddIssueTexts(l, title, body);
            // Each language is upserted on its own after its texts are added.
            await issues.UpsertAsync(l);
        }
        // The returned model is the one from the first upsert and carries the new key.
        return issue;
    }

    /// <summary>
    /// A new issue article with its languages and their texts, stored in one call.
    /// </summary>
    internal static IssueArticleModel NewIssueArticle(string iconUrl, string title, string body)
    {
        var issue = new IssueArticleModel { IconURL = iconUrl };
        // Texts are added to every language in memory; nothing is stored until the caller upserts
        // the returned article.
        issue.Languages.ForEach(l => AddIssueTexts(l, title, body));
        return issue;
    }

    private static void AddIssueTexts(IssueArticleLanguageModel l, string title, string body)
    {
        // Translation data is created for six fields, but only title and body get values: the
        // given text for en-US and empty strings for every other culture.
        l.TranslationTitleData = TranslationFactory.NewTranslationDataModel(l, l.TitleK);
        l.TranslationBodyData = TranslationFactory.NewTranslationDataModel(l, l.BodyK);
        l.TranslationBibleVerseData = TranslationFactory.NewTranslationDataModel(l, l.BibleVerseK);
        l.TranslationWhatTheBibleData = TranslationFactory.NewTranslationDataModel(l, l.WhatTheBibleSaysK);
        l.TranslationDemocraticPartyPlatformData = TranslationFactory.NewTranslationDataModel(l, l.DemocraticPartyPlatformK);
        l.TranslationRepublicanPartyPlatformData = TranslationFactory.NewTranslationDataModel(l, l.RepublicanPartyPlatformK);
        l.TranslationTitleData.Value = l.CultureInfoK == "en-US" ? title : "";
        l.TranslationBodyData.Value = l.CultureInfoK == "en-US" ? body : "";
    }
}
