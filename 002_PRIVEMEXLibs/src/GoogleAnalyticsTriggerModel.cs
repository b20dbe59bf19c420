using System.Text;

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
        /// Builds a JSON fragment by hand. Values are not escaped, so a quote in any field produces
        /// invalid JSON. timerSpec is not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder res = new StringBuilder();
            res.Append("\"button\": {");
            res.Append($"\"selector\":\"{selector}\",");
            res.Append($"\"on\":\"{on}\",");
            res.Append("\"request\": \"request\",");
            res.Append("\"vars\": {");
            res.Append($"\"event_name\":\"{event_name}\",");
            res.Append("\"method\":\"Google\",");
            res.Append($"\"event_category\":\"{event_category}\",");
            res.Append($"\"event_label\":\"{event_label}\",");
            res.Append($"\"value\":\"{value}\"");
            res.Append("} }");
            return res.ToString();
        }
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
