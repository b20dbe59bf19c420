/*
 * Holds two culture-name string constants, en-US and es-US, as compile-time values.
 */
namespace PRIVEMEX.Data.Libs.Constants
{
    public static class CultureInfoKs
    {
        public const string English = "en-US";
        public const string Spanish = "es-US";
    }
}
