/*
 * Creates language models and blank translation rows, with en-US and es-US as the default language
 * pair.
 */
using PRIVEMEX.Data.Models.Interfaces;
using PRIVEMEX.Data.Models.VG;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models;

public static class TranslationFactory
{
    /// <summary>
    /// Starts an empty, non-AI translation for one field, confirmed at once only for en-US in any
    /// letter case; CultureInfoK must not be null because it is lower-cased.
    /// </summary>
    public static TranslationDataModel NewTranslationDataModel(ILanguageModel model, int fieldK)
    {
        var tm = new TranslationDataModel
        {
            TranslatableTableK = model.TranslatableTableK,
            CultureInfoK = model.CultureInfoK,
            IsAiTranslated = false,
            IsConfirmed = model.CultureInfoK.ToLower().Equals("en-us"),
            Value = string.Empty,
            TranslatableFieldK = fieldK,
            ObjectIntK = model.ObjectIntK
        };

        return tm;
    }

    public static List<T> NewLanguages<T>() where T : ILanguageModel, new()
    {
        return new List<T> { NewLanguageModel<T>("en-US"), NewLanguageModel<T>("es-US") };
    }

    public static T NewLanguageModel<T>(string cultureInfoK) where T : ILanguageModel, new()
    {
        var lm = new T { CultureInfoK = cultureInfoK };
        return lm;
    }
}
