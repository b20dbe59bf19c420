using DeepL.Model;

namespace PRIVEMEX.Libs.DeepL;

public interface IDeeplService
{
    Task<Usage> CheckUsage();
    /// <summary>
    /// Culture codes go to DeepL as given; the defaults are English to Spanish.
    /// </summary>
    Task<string> TranslateString(string text, string sourceCulture = "EN", string targetCulture = "ES", string defaultReturn = "");
}
