using PRIVEMEX.Data.Services;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Text;
using PRIVEMEX.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace PRIVEMEX.Libs
{
    /// <summary>
    /// Static helpers for URL checks and bot detection. The bot checks read the lookup service, so
    /// Configure must run before them or they fail on a null service.
    /// </summary>
    public static class WebUtil
    {
        static ILookupService _lookupService { get; set; }

        public static void Configure(ILookupService lookupService)
        {
            _lookupService = lookupService;
        }

        public static bool IsValidUrl(string url, out string reason)
        {
            if (url.IsNullOrEmpty())
            {
                reason = "The URL is empty and therefore invalid";
                return false;
            }

            if (url.Left(8, true) != "https://" && url.Left(7, true) != "http://")
            {
                reason = "The URL must begin with either https:// or http:// but does not.";
                return false;
            }

            reason = string.Empty;
            return true;
        }

        public static bool IsValidUrlStrict(string url)
        {
            if (url.IsNullOrEmpty())
            {
                return false;
            }

            // The match is anchored at both ends, so the whole text must be one URL with no spaces.
            // Host labels are separated by literal dots, and a port, path, query or fragment may
            // follow the host.
            var pattern = @"^(http[s]?://)([w]{3}[.])?([\w-]+[.])*[\w-]+([.][\w]{2,6})([:/?#]\S*)?$";
            var regex = new Regex(pattern);

            return regex.Match(url.Trim()).Success;
        }

        /// <summary>
        /// Removes all whitespace from inputStr
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static string TrimAllWhiteSpace(string inputStr)
        {
            // Splitting on a null separator array splits on all whitespace, and dropping empty
            // entries removes runs of spaces. "a b\tc" becomes "abc".
            return string.Concat(inputStr.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Same result as TrimAllWhiteSpace, built by filtering characters with Char.IsWhiteSpace.
        /// </summary>
        public static string TrimAllWhiteSpaceLinq(string inputStr)
        {
            return new string(inputStr.ToCharArray()
                                .Where(c => !Char.IsWhiteSpace(c))
                                .ToArray());
        }

        /// <summary>
        /// A null context gives an empty BrowserInfo, so both checks see blank values and the
        /// result is true.
        /// </summary>
        public static bool IsBotSignature(HttpContext? httpContext)
        {
            var browserInfo = GetBrowserInfo(httpContext);
            return IsBotSignature(browserInfo);

        }
        public static bool IsBotSignature(BrowserInfo browserInfo)
        {
            bool rtn;

            rtn = IsBotByUserAgent(browserInfo);
            // The IP check runs only when the user-agent check returned false.
            rtn = rtn || IsBotByIp(browserInfo);

            return rtn;

        }

        /// <summary>
        /// Checks the given BrowserInfo UserAgent string against the web_bots db table for a match
        /// and returns TRUE if its a match or FALSE if it does not match.
        /// </summary>
        /// <param name="browserInfo"></param>
        /// <returns></returns>
        public static bool IsBotByUserAgent(BrowserInfo browserInfo)
        {
            if (string.IsNullOrWhiteSpace(browserInfo.UserAgent))
            {
                // If a bot doesn't identify itself, then it's likely a bot. Plus we don't have
                // a user agent to process anyway so let's just play the numbers.
                return true;
            }

            // These are a bit funky because they are checking to see if the browserInfo.UserAgent CONTAINS one of the values
            // from the web bot table and NOT the reverse.  For some of the values there are some odd and variable characters.  
            return _lookupService.WebBots.Any(x => browserInfo.UserAgent.Contains(x));

        }

        /// <summary>
        /// The same WebBots list is used here as for user agents, but the match must be exact and
        /// case-sensitive.
        /// </summary>
        public static bool IsBotByIp(BrowserInfo browserInfo)
        {
            if (string.IsNullOrWhiteSpace(browserInfo.IPAddress))
            {
                // Without an IP address there is nothing to check, so treat it as a bot.
                return true;
            }

            // Checks whether the browserInfo.IPAddress exactly matches one of the values from the web bot table.
            return _lookupService.WebBots.Any(x => browserInfo.IPAddress.Equals(x));

        }

        /// <summary>
        /// Any failure while reading the request features is logged and swallowed. Fields read
        /// before the failure are kept and the rest stay null.
        /// </summary>
        public static BrowserInfo GetBrowserInfo(HttpContext? httpContext)
        {
            BrowserInfo rtn = new BrowserInfo();

            try
            {
                if (httpContext != null)
                {
                    rtn.UserAgent = httpContext.Features.Get<IHttpRequestFeature>().Headers["User-Agent"].ToString();
                    // RemoteIpAddress can be null, for example on in-process test servers. The
                    // ToString call then throws into the catch, leaving IPAddress and
                    // TraceIdentifier unset.
                    rtn.IPAddress = httpContext.Features.Get<IHttpConnectionFeature>().RemoteIpAddress.ToString();
                    rtn.TraceIdentifier = httpContext.Features.Get<IHttpRequestIdentifierFeature>().TraceIdentifier;
                }
            }
            catch (Exception ex)
            {
                Log.SimpleError(ex, 0, 0);
            }

            return rtn;

        }
    }

    public class BrowserInfo
    {
        public string UserAgent { get; set; }
        public string IPAddress { get; set; }
        public string TraceIdentifier { get; set; }

        public override string ToString()
        {
            return $"{IPAddress}, {UserAgent}, {TraceIdentifier}";
        }

        /// <summary>
        /// Returns the current browserinfo object as a json string.
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            // Wraps the serialized object so the output reads {"BrowserInfo":{...}}.
            sb.Append("{\"BrowserInfo\":");
            sb.Append(JsonConvert.SerializeObject(this));
            sb.Append("}");

            return sb.ToString();
        }
    }


}
