/*
 * Rate-limit values for a response. These properties have no JSON attributes, so Newtonsoft binds
 * them by property name.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using System;
    public abstract class ResponseVirtuousBase
    {
        public int RateLimit { get; set; }
        public int RateLimitRemaining { get; set; }
        public DateTime RateLimitReset { get; set; }
    }
}
