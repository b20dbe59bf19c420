/*
 * Checks the translation service, with the DeepL character usage as a meter. Text missing from the
 * cache goes to DeepL, is billed by its length, and is stored as a cache row with source and
 * target languages. A cache hit or empty input leaves the usage unchanged. Each test tags its text
 * with a new GUID, so only its own cache rows are read back.
 */
using DeepL.Model;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Libs.DeepL;
using PRIVEMEX.Libs.Services;
using Xunit;

namespace PRIVEMEX.Tests;

public class TranslationTests
{
    [Fact]
    public async Task TextsAreTranslatedThroughDeepLAndCached()
    {
        using var scope = TestHost.Provider.CreateScope();
        var translation = scope.Get<ITranslationService>();
        var deepl = scope.Get<IDeeplService>();
        var cache = scope.Get<PriveMexCacheRepository>();
        var unique = Guid.NewGuid().ToString("N");
        // Usage is read before and after, so the difference counts only this test's characters;
        // this holds because the assembly disables parallel test runs.
        var before = (await deepl.CheckUsage()).Character!.Count;

        var hello = await translation.TranslateAsync($"Hello {unique}");
        var target = new TranslationDataModel { CultureInfoK = "es-US", IsConfirmed = true };
        await translation.TranslateDataAsync(new TranslationDataModel { CultureInfoK = "en-US", Value = $"Goodbye {unique}" }, target);

        Assert.Equal($"[ES] Hello {unique}", hello);
        Assert.Equal($"[ES] Goodbye {unique}", target.Value);
        // The target is marked as AI-translated, and its IsConfirmed flag, set true above, is
        // cleared.
        Assert.True(target.IsAiTranslated);
        Assert.False(target.IsConfirmed);
        Assert.Equal(before + $"Hello {unique}".Length + $"Goodbye {unique}".Length, (await deepl.CheckUsage()).Character!.Count);
        // The cache rows are found by the GUID and sorted by source text, so Goodbye comes before
        // Hello.
        var cached = (await cache.GetAsync([x => x.SourceText.Contains(unique)])).OrderBy(x => x.SourceText).ToList();
        Assert.Equal([$"Goodbye {unique}", $"Hello {unique}"], cached.Select(x => x.SourceText));
        Assert.Equal([$"[ES] Goodbye {unique}", $"[ES] Hello {unique}"], cached.Select(x => x.TargetText));
        Assert.All(cached, x => Assert.Equal(("en-US", "es-US"), (x.SourceLanguage, x.TargetLanguage)));
    }

    [Fact]
    public async Task CacheHitSkipsDeepLWhileAnEmptyTargetOrOtherSourceLanguageIsAMiss()
    {
        using var scope = TestHost.Provider.CreateScope();
        var translation = scope.Get<ITranslationService>();
        var deepl = scope.Get<IDeeplService>();
        var cache = scope.Get<PriveMexCacheRepository>();
        var unique = Guid.NewGuid().ToString("N");
        string hit = $"Cached {unique}", empty = $"Empty {unique}";
        await cache.UpsertAsync(Cached(hit, "Guardado"));
        await cache.UpsertAsync(Cached(empty, ""));
        var before = (await deepl.CheckUsage()).Character!.Count;

        Assert.Equal("Guardado", await translation.TranslateAsync(hit));
        // Empty input comes back empty and costs no characters.
        Assert.Equal("", await translation.TranslateAsync(""));
        Assert.Equal(before, (await deepl.CheckUsage()).Character!.Count);

        // A cache row with an empty target text counts as a miss, so the text goes to DeepL and is
        // billed.
        Assert.Equal($"[ES] {empty}", await translation.TranslateAsync(empty));
        // The second argument is the source language, as the es-US to en-US call below shows; with
        // fr-FR the en-US cache row doesn't match, so DeepL bills the text again.
        Assert.Equal($"[ES] {hit}", await translation.TranslateAsync(hit, "fr-FR"));
        Assert.Equal(before + empty.Length + hit.Length, (await deepl.CheckUsage()).Character!.Count);
        Assert.Equal($"[EN-US] Hola {unique}", await translation.TranslateAsync($"Hola {unique}", "es-US", "en-US"));
    }

    /// <summary>
    /// Builds an en-US to es-US cache row, taking the hash and the truncated source text from the
    /// model's static helpers.
    /// </summary>
    private static CacheTranslationModel Cached(string source, string target) => new()
    {
        SourceText = source,
        TargetText = target,
        SourceLanguage = "en-US",
        TargetLanguage = "es-US",
        SourceTextHash = CacheTranslationModel.ComputeHash(source),
        SourceTextTruncated = CacheTranslationModel.TruncateText(source),
    };
}
