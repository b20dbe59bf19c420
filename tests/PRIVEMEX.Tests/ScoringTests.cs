/*
 * Integration tests for the scoring, vote-rating, section-weight and partner-grade repositories.
 * Candidate keys come from QuestionnaireTests.NewCanK, and partner keys and organization names
 * carry random parts, so the filters see only rows the test made. AddOrganization writes rating
 * organizations straight through a new VGContext, because a scorecard needs an organization key
 * first. Scorecards are then upserted before ratings: NewRating copies the scorecard key that the
 * upsert filled in. Several tests also show that upserting a model whose keys match a stored row
 * updates that row instead of adding one.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class ScoringTests
{
    [Fact]
    public async Task ScoresRatingsAndGradeOverridesAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var scoring = scope.Get<IScoringRepository>();
        var ratings = scope.Get<IVoteRatingsRepository>();
        var grades = scope.Get<IPartnerCandidateGradeRepository>();
        // otherCanK is a second candidate key 100000 above the first; panelist 7 scores only canK.
        int canK = QuestionnaireTests.NewCanK(), otherCanK = canK + 100000, panelistK = 7;

        await scoring.UpsertAsync(new ScoreQuestionModel { CanK = canK, PanelistK = panelistK, QuesK = 3001, Score = 4 });
        await scoring.UpsertAsync(new ScoreQuestionModel { CanK = canK, PanelistK = panelistK, QuesK = 3002, Score = 2 });
        // The candidate total stores an average of 3 beside the two question scores of 4 and 2.
        await scoring.UpsertAsync(new ScoreCandidateModel { CanK = canK, PanelistK = panelistK, Average = 3, GradeK = (int)DbEnums.Grade.Conservative });

        // Upserting the scorecard fills VRatingScorecardK, which the ratings below copy.
        var scorecard = new VoteRatingScorecardModel { VRatingOrgK = AddOrganization(0), Text = "2027 session", DateCreated = DateTime.Today };
        await ratings.UpsertAsync(scorecard);
        await ratings.UpsertAsync(NewRating(canK, scorecard, 90));
        await ratings.UpsertAsync(NewRating(otherCanK, scorecard, 15));

        var partnerK = "P" + Random.Shared.Next(1000000);
        // Grade overrides are keyed by election, candidate and partner; here only the candidate
        // differs.
        await grades.UpsertAsync(new PartnerGradeOverrideModel { ElecK = 1, CanK = canK, PartnerK = partnerK, GradeK = (byte)DbEnums.Grade.Conservative });
        await grades.UpsertAsync(new PartnerGradeOverrideModel { ElecK = 1, CanK = otherCanK, PartnerK = partnerK, GradeK = (byte)DbEnums.Grade.Liberal });

        // The list of expressions over ScoreQuesT selects the question-score overload of GetAsync.
        Assert.Equal(new[] { (3001, (byte?)4), (3002, (byte?)2) },
            (await scoring.GetAsync(new List<Expression<Func<ScoreQuesT, bool>>> { s => s.CanK == canK })).OrderBy(s => s.QuesK).Select(s => (s.QuesK, s.Score)));
        Assert.Equal((byte?)3, Assert.Single(await scoring.GetAsync(new List<Expression<Func<ScoreCanT, bool>>> { s => s.CanK == canK })).Average);
        // The typed lambda selects the rating overload of GetAsync; both candidates' ratings hang
        // off the one scorecard.
        Assert.Equal(new[] { (canK, (byte?)90), (otherCanK, (byte?)15) },
            (await ratings.GetAsync((VRatingRT r) => r.VRatingScorecardK == scorecard.VRatingScorecardK)).OrderBy(r => r.CanK).Select(r => (r.CanK, r.ScorePct)));
        Assert.Equal(new[] { (canK, (byte)DbEnums.Grade.Conservative), (otherCanK, (byte)DbEnums.Grade.Liberal) },
            (await grades.GetAsync(g => g.PartnerK == partnerK)).OrderBy(g => g.CanK).Select(g => (g.CanK, g.GradeK)));
    }

    [Fact]
    public async Task ScoresAreUpdatedForTheirKeysAndDeletedOnlyWhenAllKeysMatch()
    {
        using var scope = TestHost.Provider.CreateScope();
        var scoring = scope.Get<IScoringRepository>();
        var canK = QuestionnaireTests.NewCanK();
        var byCandidate = new List<Expression<Func<ScoreQuesT, bool>>> { s => s.CanK == canK };
        var candidateScores = new List<Expression<Func<ScoreCanT, bool>>> { s => s.CanK == canK };
        await scoring.UpsertAsync(new ScoreQuestionModel { CanK = canK, PanelistK = 1, QuesK = 3001, Score = 1 });
        var total = new ScoreCandidateModel { CanK = canK, PanelistK = 1, Average = 1 };
        await scoring.UpsertAsync(total);

        // Same candidate, panelist and question as before, so the score of 1 is replaced rather
        // than joined.
        await scoring.UpsertAsync(new ScoreQuestionModel { CanK = canK, PanelistK = 1, QuesK = 3001, Score = 5 });
        // Passing the stored ScoreCanK turns this upsert into an update of the existing total.
        await scoring.UpsertAsync(new ScoreCandidateModel { ScoreCanK = total.ScoreCanK, CanK = canK, PanelistK = 1, Average = 5 });
        Assert.Equal((byte?)5, Assert.Single(await scoring.GetAsync(byCandidate)).Score);
        Assert.Equal((byte?)5, Assert.Single(await scoring.GetAsync(candidateScores)).Average);
        // A second panelist's total cannot be moved onto the first panelist's: the failed save throws.
        var second = new ScoreCandidateModel { CanK = canK, PanelistK = 2, Average = 2 };
        await scoring.UpsertAsync(second);
        await Assert.ThrowsAnyAsync<Exception>(() => scoring.UpsertAsync(new ScoreCandidateModel { ScoreCanK = second.ScoreCanK, CanK = canK, PanelistK = 1, Average = 2 }));
        // Removes panelist 2's total so that only panelist 1's rows are left for the delete
        // checks.
        await scoring.DeleteAsync(second);

        // These keys match no row, since panelist 2 has no question score left. The rows of
        // panelist 1 stay, because a delete needs every key to match.
        await scoring.DeleteAsync(new ScoreQuestionModel { CanK = canK, PanelistK = 2, QuesK = 3001 });
        await scoring.DeleteAsync(new ScoreCandidateModel { CanK = canK, PanelistK = 2 });
        Assert.Single(await scoring.GetAsync(byCandidate));
        Assert.Single(await scoring.GetAsync(candidateScores));
        // With all keys matching, panelist 1's question score and total are removed.
        await scoring.DeleteAsync(new ScoreQuestionModel { CanK = canK, PanelistK = 1, QuesK = 3001 });
        await scoring.DeleteAsync(new ScoreCandidateModel { CanK = canK, PanelistK = 1 });
        Assert.Empty(await scoring.GetAsync(byCandidate));
        Assert.Empty(await scoring.GetAsync(candidateScores));
    }

    [Fact]
    public async Task MostRecentRatingIsTakenFromEachOrganizationOfTheAskedWeight()
    {
        using var scope = TestHost.Provider.CreateScope();
        var ratings = scope.Get<IVoteRatingsRepository>();
        var canK = QuestionnaireTests.NewCanK();
        // Five organizations of weights 0, 0, 1, 1 and -1, each with a base percentage.
        foreach (var (weight, pct) in new[] { (0, 10), (0, 20), (1, 30), (1, 40), (-1, 50) })
        {
            var orgK = AddOrganization(weight);
            // Maps the organization read back into a VRatingOrgT to confirm that its weight was
            // stored.
            Assert.Equal(weight, scope.Get<AutoMapper.IMapper>().Map<VRatingOrgT>(ratings.GetVoteRatingOrganizationByID(orgK)).WeightK);
            // Every organization gets an old card 400 days back scored at the base and a recent
            // card 10 days back scored one higher. For base 10 that gives 10 and 11.
            foreach (var (days, offset) in new[] { (-400, 0), (-10, 1) })
            {
                var scorecard = new VoteRatingScorecardModel { VRatingOrgK = orgK, Text = "Card " + days, DateCreated = DateTime.Today.AddDays(days) };
                await ratings.UpsertAsync(scorecard);
                await ratings.UpsertAsync(NewRating(canK, scorecard, (byte)(pct + offset)));
            }
        }
        Expression<Func<VRatingRT, bool>> filter = r => r.CanK == canK;

        // Includes the scorecard navigation so that each organization's cards can be told apart by
        // date.
        async Task<IEnumerable<byte?>> Recent(DbEnums.VRatingWeight weight) =>
            (await ratings.GetMostRecentFromOrgAsync(filter, "VRatingScorecardKNavigation", weight)).Select(r => r.ScorePct).Order();
        // Weight 0 is Other: its two organizations give only their recent scores, 11 and 21, never
        // 10 or 20.
        Assert.Equal(new byte?[] { 11, 21 }, await Recent(DbEnums.VRatingWeight.Other));
        Assert.Equal(new byte?[] { 31, 41 }, await Recent(DbEnums.VRatingWeight.Conservative));
        Assert.Equal(new byte?[] { 51 }, await Recent(DbEnums.VRatingWeight.Liberal));
        // Without a weight argument, the result matches the Other case.
        Assert.Equal(new byte?[] { 11, 21 }, (await ratings.GetMostRecentFromOrgAsync(filter)).Select(r => r.ScorePct).Order());
    }

    [Fact]
    public async Task ScorecardsAndRatingsAreUpdatedAndDeletedByTheirKeys()
    {
        using var scope = TestHost.Provider.CreateScope();
        var ratings = scope.Get<IVoteRatingsRepository>();
        var canK = QuestionnaireTests.NewCanK();
        var orgK = AddOrganization(0);
        var scorecard = new VoteRatingScorecardModel { VRatingOrgK = orgK, Text = "Draft", DateCreated = DateTime.Today };
        await ratings.UpsertAsync(scorecard);
        var rating = NewRating(canK, scorecard, 50);
        await ratings.UpsertAsync(rating);

        scorecard.Text = "Final";
        await ratings.UpsertAsync(scorecard);
        rating.ScorePct = 60;
        await ratings.UpsertAsync(rating);
        // The "VRatingOrgKNavigation" include loads the organization onto the scorecard as
        // VoteRatingOrganization.
        var stored = await ratings.GetByIDAsync(scorecard.VRatingScorecardK, "VRatingOrgKNavigation");
        Assert.Equal(("Final", orgK), (stored.Text, stored.VoteRatingOrganization.VRatingOrgK));
        Assert.Equal((byte?)60, Assert.Single(await ratings.GetAsync((VRatingRT r) => r.CanK == canK)).ScorePct);
        Assert.Equal(orgK, ratings.GetVoteRatingOrganizationByID(orgK).VRatingOrgK);

        await ratings.Delete(rating);
        // Delete for a scorecard takes the stored model and is called without await. The check
        // right after shows the row gone.
        ratings.Delete(stored);
        Assert.Empty(await ratings.GetAsync((VRatingRT r) => r.CanK == canK));
        // A scorecard key that is no longer stored gives null.
        Assert.Null(await ratings.GetByIDAsync(scorecard.VRatingScorecardK));
    }

    [Fact]
    public async Task SectionWeightsListTheQuestionsAndChangeTheirWeight()
    {
        using var scope = TestHost.Provider.CreateScope();
        var weights = scope.Get<ISectionWeightRepository>();
        // Adds a survey with one question and returns its question keys.
        var (_, quesKs) = await QuestionnaireTests.AddSurvey(scope, ("Weights", 1, "Weighed question"));

        // A newly added question shows up with weight 10 and its English text.
        var section = Assert.Single(await weights.GetAsync(), s => s.QuesK == quesKs[0]);
        Assert.Equal((10, "Weighed question"), (section.WeightK, section.EnglishText));
        section.WeightK = 30;
        await weights.Update(section);
        // Updating weights for a question key of -1, which matches no question, does not throw.
        await weights.Update(new SectionWeightModel { QuesK = -1, WeightK = 30 });

        var updated = Assert.Single(await weights.GetAsync(), s => s.QuesK == quesKs[0]);
        Assert.Equal((30, "Weighed question"), (updated.WeightK, updated.EnglishText));
    }

    [Fact]
    public async Task GradeOverrideIsUpdatedForItsElectionCandidateAndPartnerThenDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var grades = scope.Get<IPartnerCandidateGradeRepository>();
        var partnerK = "P" + Random.Shared.Next(1000000);
        // Two overrides that differ only in election.
        await grades.UpsertAsync(new PartnerGradeOverrideModel { ElecK = 1, CanK = 5, PartnerK = partnerK, GradeK = (byte)DbEnums.Grade.Conservative });
        await grades.UpsertAsync(new PartnerGradeOverrideModel { ElecK = 2, CanK = 5, PartnerK = partnerK, GradeK = (byte)DbEnums.Grade.Conservative });

        var first = (await grades.GetAsync(g => g.PartnerK == partnerK && g.ElecK == 1)).Single();
        first.GradeK = (byte)DbEnums.Grade.Liberal;
        // Updating the read-back override changes only election 1; election 2 keeps its grade.
        await grades.UpsertAsync(first);
        Assert.Equal(new[] { (1, (byte)DbEnums.Grade.Liberal), (2, (byte)DbEnums.Grade.Conservative) },
            (await grades.GetAsync(g => g.PartnerK == partnerK)).OrderBy(g => g.ElecK).Select(g => (g.ElecK, g.GradeK)));
        // A new model with the three keys of election 2 updates that override, leaving one row for
        // it.
        await grades.UpsertAsync(new PartnerGradeOverrideModel { ElecK = 2, CanK = 5, PartnerK = partnerK, GradeK = (byte)DbEnums.Grade.Liberal });
        Assert.Equal((byte)DbEnums.Grade.Liberal, (await grades.GetAsync(g => g.PartnerK == partnerK && g.ElecK == 2)).Single().GradeK);

        // Deleting needs only the three keys; no grade is given.
        await grades.Delete(new PartnerGradeOverrideModel { ElecK = 1, CanK = 5, PartnerK = partnerK });
        Assert.Equal(2, Assert.Single(await grades.GetAsync(g => g.PartnerK == partnerK)).ElecK);
    }

    /// <summary>
    /// Copies the organization and scorecard keys from the scorecard, so the scorecard must be
    /// upserted first. ScoreShow is the percentage with a sign, e.g. 90 gives "90%".
    /// </summary>
    private static VoteRatingModel NewRating(int canK, VoteRatingScorecardModel scorecard, byte pct) => new()
    {
        CanK = canK, VRatingOrgK = scorecard.VRatingOrgK, VRatingScorecardK = scorecard.VRatingScorecardK, ScorePct = pct, ScoreShow = pct + "%", ScoreCumShow = "",
    };

    /// <summary>
    /// A rating organization of the given weight (below zero liberal, zero other, above zero
    /// conservative), stored as the organizations' editor stores it.
    /// </summary>
    private static int AddOrganization(int weightK)
    {
        // The context lives only for this one save; SaveChanges fills in VRatingOrgK, which is
        // returned.
        using var vg = DbContextFactory.NewContext<VGContext>();
        var org = new VRatingOrgT
        {
            VRatingTypeK = (byte)DbEnums.VRatingType.Percent, WeightK = weightK, Text = "Org " + Guid.NewGuid(), Abbrev = "O", City = "Austin", StateK = "TX",
            Description = "", Notes = "", VotingRecUrl = "", ChangeLog = "", IsActive = true, LastChanged = DateTime.UtcNow,
        };
        vg.VRatingOrgTs.Add(org);
        vg.SaveChanges();
        return org.VRatingOrgK;
    }
}
