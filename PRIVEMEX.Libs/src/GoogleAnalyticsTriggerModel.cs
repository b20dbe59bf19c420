/*
 * Holds one Google Analytics trigger's selector, event and label fields, and writes them as a JSON
 * member named "button" whose vars carry the event values; TimerSpec and StopStartSpec only hold
 * optional timer settings.
 */
using System.Text;
using System.Text.Json;

namespace PRIVEMEX.Libs
{
    public class GoogleAnalyticsTriggerModel
    {
        public string selector { get; set; }
        public string on { get; set; }
        public string event_name { get; set; }
        public string event_category { get; set; }
        public string event_label { get; set; }
        public string value { get; set; }

        public TimerSpec? timerSpec { get; set; } = null;

        /// <summary>
        /// Builds a JSON fragment by hand. Values are escaped as JSON string content.
        /// timerSpec is not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder res = new StringBuilder();
            // The result is a bare "button": {...} member and not a full object, so the caller
            // must place it inside enclosing braces; request and method are fixed values.
            res.Append("\"button\": {");
            res.Append($"\"selector\":\"{EscapeJson(selector)}\",");
            res.Append($"\"on\":\"{EscapeJson(on)}\",");
            res.Append("\"request\": \"request\",");
            res.Append("\"vars\": {");
            res.Append($"\"event_name\":\"{EscapeJson(event_name)}\",");
            res.Append("\"method\":\"Google\",");
            res.Append($"\"event_category\":\"{EscapeJson(event_category)}\",");
            res.Append($"\"event_label\":\"{EscapeJson(event_label)}\",");
            res.Append($"\"value\":\"{EscapeJson(value)}\"");
            res.Append("} }");
            return res.ToString();
        }

        /// <summary>
        /// Null passes through and interpolates as empty, so a null field is written as "";
        /// otherwise quotes, backslashes and, by default, HTML-sensitive characters such as &lt;
        /// are escaped as JSON sequences.
        /// </summary>
        private static string EscapeJson(string s) => s == null ? s : JsonEncodedText.Encode(s).ToString();
    }

    public class TimerSpec
    {
        public int interval { get; set; } = 0;

        public int maxtimerLength { get; set; } = 0;

        public StopStartSpec? startSpec { get; set; } = null;
        public StopStartSpec? stopSpec { get; set; } = null;
    }

    public class StopStartSpec
    {
        public string on { get; set; }
        public string selector { get; set; }
    }



}
