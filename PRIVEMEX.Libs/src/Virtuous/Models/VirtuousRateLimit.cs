/*
 * Rate-limit counts and reset time; there are no JSON attributes, so any binding uses the property
 * names.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousRateLimit
    {
        public int Limit { get; set; }

        public int Remaining { get; set; }

        public DateTime ResetDateTime { get; set; }
    }
}
