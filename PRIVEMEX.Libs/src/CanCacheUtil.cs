/*
 * Keeps a per-candidate cache in the VgCacheContext database. A CanEntryTimeT row marks when the
 * candidate's questionnaire was entered, and CanScoreT rows hold scores that are mirrored in the
 * PersonModel's CacheCanScoreTs list. InitCache runs first: it deletes old entry rows, then either
 * creates a fresh entry with an empty list or loads the cached scores. AddOrUpdateCanScoreT writes
 * one score and keeps the in-memory list in step. Configure must supply the lookup service before
 * scores are loaded, and each method opens and disposes its own context.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PRIVEMEX.Libs
{
    public static class CanCacheUtil
    {
        private static ILookupService _lookupService { get; set; }

        public static void Configure(ILookupService lookupService)
        {
            _lookupService = lookupService;
        }

        private enum Key
        {
            CanScoreTs,
            CanQuesTextTs
        };

        public static void InitCache(PersonModel candidate)
        {
            using (var db = DbContextFactory.NewContext<VgCacheContext>())
            {
                // Clear out who used this candidate questionnaire more than 24 hours ago
                string sql = "delete from CanEntryTimeT where CanK = {0} AND DATEDIFF(HOUR, Time, GETDATE()) > 24";
                // The delete runs before the lookup, so an entry whose hour difference from
                // GETDATE() exceeds 24 is treated as absent and the candidate starts fresh. {0} is
                // sent as a query parameter.
                db.Database.ExecuteSqlRaw(sql, candidate.PersK);

                // The entry is read without change tracking, and only the first matching row is
                // kept.
                candidate.CanEntryTimeT = db.CanEntryTimeTs.Where(x => x.CanK == candidate.PersK).AsNoTracking().FirstOrDefault();

                if (candidate.CanEntryTimeT == null)
                {
                    candidate.CanEntryTimeT = new CanEntryTimeT { CanK = candidate.PersK, Time = DateTime.Now };
                    db.CanEntryTimeTs.Add(candidate.CanEntryTimeT);
                    db.SaveChanges();
                    // Starting with an empty list rather than null lets AddOrUpdateCanScoreT
                    // append new scores to the cache.
                    candidate.CacheCanScoreTs = new List<CanScoreT>();
                }
                else
                {
                    // An existing entry means earlier scores may be cached, so they are reloaded
                    // from the database.
                    LoadCachedAutoScores(candidate);
                }
            }
        }

        public static void LoadCachedAutoScores(PersonModel candidate)
        {
            List<int> fakeQuesKs;
            using (var db = DbContextFactory.NewContext<VgCacheContext>())
            {
                // Only scores for the question keys in DictFakeQuestions are loaded, so other
                // CanScoreT rows for the candidate stay out of the in-memory list.
                fakeQuesKs = _lookupService.DictFakeQuestions.Values.Select(x => x.QuesK).ToList();
                // Rows are sorted by candidate, then panel, then question.
                var canScores = db.CanScoreTs.AsNoTracking().Where(c => fakeQuesKs.Contains(c.QuesK) && (c.CanK == candidate.PersK)).OrderBy(c => c.CanK).ThenBy(c => c.PanK).ThenBy(c => c.QuesK).ToList();
                candidate.CacheCanScoreTs = canScores;
                return;
            }
        }

        public static async Task ClearAsync(int canK)
        {
            using var db = DbContextFactory.NewContext<VgCacheContext>();
            // Clear out every entry time of this candidate
            string sql = "delete from CanEntryTimeT where CanK = {0}";
            // Unlike InitCache, this removes entries of any age, so the next InitCache creates a
            // new entry.
            await db.Database.ExecuteSqlRawAsync(sql, canK);
        }

        public static CanScoreT AddOrUpdateCanScoreT(PersonModel candidate, int panK, int quesK, int? score, int weightK)
        {
            using (var db = DbContextFactory.NewContext<VgCacheContext>())
            {
                // A row is identified by candidate, question and panel together. The query is
                // tracked, so changing Score on a found row is saved.
                var currentScore = db.CanScoreTs.Where(c => c.CanK == candidate.PersK && c.QuesK == quesK && c.PanK == panK).FirstOrDefault();
                if (currentScore == null)
                {
                    currentScore = new CanScoreT { CanK = candidate.PersK, PanK = panK, QuesK = quesK, Score = score, WeightK = weightK };
                    db.CanScoreTs.Add(currentScore);
                }
                // For a new row this repeats the initializer. For an existing row only Score
                // changes, and its WeightK stays as first stored.
                currentScore.Score = score;
                db.SaveChanges();

                // Update the candidate's score cache
                if (candidate.CacheCanScoreTs != null)
                {
                    // Cached items are matched by question and panel only, because every item in
                    // the list already belongs to this candidate.
                    var inCache = candidate.CacheCanScoreTs.Where(x => x.QuesK == quesK && x.PanK == panK).FirstOrDefault();
                    if (inCache != null)
                    {
                        inCache.Score = score;
                    }
                    else
                    {
                        // The same object that was just saved is added, so the list and the
                        // returned value share it.
                        candidate.CacheCanScoreTs.Add(currentScore);
                    }
                }
                return currentScore;
            }
        }
    }
}
