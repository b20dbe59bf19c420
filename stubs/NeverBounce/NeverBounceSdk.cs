// Stand-in for the NeverBounce SDK (not served by the registry). It verifies nothing remotely: it
// answers from the address itself, its syntax and its host, with the members the project calls.
using System.Text.RegularExpressions;
using NeverBounce.Models;

namespace NeverBounce
{
    public class NeverBounceSdk
    {
        public NeverBounceSdk(string secretKey)
        {
            Single = new SingleService();
        }

        public SingleService Single { get; }
    }

    public class SingleService
    {
        private static readonly Regex EmailSyntax = new(@"^[^@\s]+@([^@\s]+\.[^@\s]+)$");

        /// <summary>
        /// A well-formed address is "valid"; anything else is "invalid".
        /// </summary>
        public Task<SingleResponseModel> Check(SingleRequestModel request)
        {
            var email = (request.email ?? "").Trim().ToLowerInvariant();
            var match = EmailSyntax.Match(email);
            var response = new SingleResponseModel
            {
                status = "success",
                result = match.Success ? "valid" : "invalid",
                suggested_correction = "",
                address_info = new AddressInfoModel
                {
                    normalized_email = email,
                    host = match.Success ? match.Groups[1].Value : ""
                }
            };
            return Task.FromResult(response);
        }
    }
}

namespace NeverBounce.Models
{
    public class SingleRequestModel
    {
        public string? email { get; set; }
        public bool address_info { get; set; }
        public bool credits_info { get; set; }
    }

    public class SingleResponseModel
    {
        public string status { get; set; } = "";
        public string result { get; set; } = "";
        public string suggested_correction { get; set; } = "";
        public AddressInfoModel address_info { get; set; } = new();
    }

    public class AddressInfoModel
    {
        public string normalized_email { get; set; } = "";
        public string host { get; set; } = "";
    }
}
