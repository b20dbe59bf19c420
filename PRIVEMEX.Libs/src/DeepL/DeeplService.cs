/*
 * Wraps one DeepL Translator per instance, built from a key passed in by the caller, and offers
 * account usage checks and HTML-aware text translation. The server address comes from the
 * DEEPL_SERVER_URL environment variable, which is read once when the class is first used.
 */
#region

using System.Threading.Tasks;
using DeepL;
using DeepL.Model;

#endregion

namespace PRIVEMEX.Libs.DeepL;

public class DeeplService : IDeeplService
{
    private const string DEEPL_AUTH_KEY = "YOUR_DEEPL_AUTH_KEY";
    private static readonly string BASE_URL = Environment.GetEnvironmentVariable("DEEPL_SERVER_URL") ?? "https://api.deepl.com";

    private readonly Translator _translator;

    public DeeplService(string auth_key)
    {
        // The library retries failed network calls up to five times before an error reaches the
        // caller.
        var translatorOptions = new TranslatorOptions
        {
            appInfo = new AppInfo { AppName = "tordeVik", AppVersion = "4.0.0" },
            MaximumNetworkRetries = 5,
            ServerUrl = BASE_URL
        };
        _translator = new Translator(auth_key, translatorOptions);
    }

    public async Task<Usage> CheckUsage()
    {
        return await _translator.GetUsageAsync();
    }

    /// <summary>
    ///     Translates the specified <paramref name="text" /> from English to Spanish, using DeepL, and returns the
    ///     translated text.
    /// </summary>
    public async Task<string> TranslateString(string text, string sourceCulture = "EN", string targetCulture = "ES",
        string defaultReturn = "")
    {
        // Tags in the input are handled as HTML so markup passes through, and a less formal tone
        // is requested.
        var options = new TextTranslateOptions
        {
            Formality = Formality.PreferLess,
            TagHandling = "html"
        };

        var response = await _translator.TranslateTextAsync(text, sourceCulture, targetCulture, options);

        return response.Text;
    }
}
