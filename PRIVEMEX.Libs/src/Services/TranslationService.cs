/*
 * Translates text through DeepL with a database cache in front of it. TranslateAsync looks up a
 * cached row by source hash, truncated source text and source language. It calls DeepL only when
 * no usable row exists and caches non-empty results. TranslateDataAsync feeds one culture-tagged
 * value through TranslateAsync into another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Libs.DeepL;

namespace PRIVEMEX.Libs.Services;

public class TranslationService : ITranslationService
{
    private readonly IDeeplService _deeplService;
    private readonly PriveMexCacheRepository _cacheRepository;

    public TranslationService(IDeeplService deeplService, PriveMexCacheRepository cacheRepository)
    {
        _deeplService = deeplService;
        _cacheRepository = cacheRepository;
    }

    public async Task TranslateDataAsync(TranslationDataModel translationFromData,
        TranslationDataModel translationToData)
    {
        // A null source model or an empty value returns early, so the target model keeps its old
        // value and flags.
        if (translationFromData?.Value.IsNullOrEmpty() ?? true)
        {
            return;
        }
        translationToData.Value =
            await TranslateAsync(translationFromData.Value, translationFromData.CultureInfoK, translationToData.CultureInfoK);
        // A fresh machine translation is flagged as AI-made and unconfirmed, so it needs review
        // again even if it was confirmed before.
        translationToData.IsAiTranslated = true;
        translationToData.IsConfirmed = false;
    }

    public async Task<string?> TranslateAsync(string? source, string sourceCulture = "en-US", string targetCulture="es-US")
    {
        ArgumentNullException.ThrowIfNull(nameof(source));
        if (source.IsNullOrEmpty())
        {
            return "";
        }

        var targetText = "";
        // The hash and the first 450 characters together form the cache key. Matching on both
        // narrows hash collisions without storing or comparing full texts in the query.
        var sourceTextHash = CacheTranslationModel.ComputeHash(source);
        string sourceTextTruncated = CacheTranslationModel.TruncateText(source, 450);

        var conditions = new List<System.Linq.Expressions.Expression<Func<PRIVEMEX.Data.Db.VgCache.CacheTranslationT, bool>>>
        {
            (x => x.SourceTextHash == sourceTextHash &&
                  x.SourceTextTruncated == sourceTextTruncated &&
                  x.SourceLanguage.ToLower() == sourceCulture.ToLower())
        };

        var cached = (await _cacheRepository.GetAsync(conditions)).FirstOrDefault();
        // && binds tighter than ||, so DeepL is called when there is no row, or when a row has
        // source text but an empty target. For example, a row with SourceText "Hola" and an empty
        // TargetText is translated again; any other row's TargetText is returned as is.
        if (cached == null || !cached.SourceText.IsNullOrEmpty() && cached.TargetText.IsNullOrEmpty())
        {
            // DeepL is called with the language part of the passed source and target cultures; an
            // English target keeps its region, as DeepL takes "en-US" or "en-GB" there, not "en".
            var targetLanguage = targetCulture.Split('-')[0].ToLower();
            targetText = await _deeplService.TranslateString(source, sourceCulture.Split('-')[0].ToLower(),
                targetLanguage == "en" ? targetCulture : targetLanguage);
            // An empty DeepL result is not cached, so the next call for the same text tries DeepL
            // again.
            if (!targetText.IsNullOrEmpty())
            {
                var cacheTranslation = new CacheTranslationModel()
                {
                    SourceText = source,
                    TargetText = targetText,
                    SourceLanguage = sourceCulture,
                    TargetLanguage = targetCulture,
                    SourceTextHash = sourceTextHash,
                    SourceTextTruncated = sourceTextTruncated
                };
                await _cacheRepository.UpsertAsync(cacheTranslation);
            }
        }
        else
        {
            targetText = cached.TargetText;
        }
        return targetText;
    }
}
