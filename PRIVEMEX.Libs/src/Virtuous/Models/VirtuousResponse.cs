/*
 * Generic reply wrapper. RateLimitInfo is get-only but created up front, so callers fill in its
 * fields and it is never null.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousResponse<TData>
    {
        public TData Data { get; set; }

        public string ErrorMessage { get; set; }

        public VirtuousRateLimit RateLimitInfo { get; } = new VirtuousRateLimit();
    }
}
