/*
 * Exception for failed HTTP calls that carries the numeric status code next to the message. A
 * static helper turns any status code into a fixed human-readable description. No constructor sets
 * ResponseCode, so code that throws this exception must assign it separately. StandardMessage does
 * not read that property and works only on the code passed to it.
 */
#region

using System;

#endregion

namespace PRIVEMEX.Libs.PrivemexApi;

public class HttpResponseException : Exception
{
    /// <summary>
    /// Stays 0 unless the thrower assigns it after construction.
    /// </summary>
    public int ResponseCode { get; set; }

    public HttpResponseException()
    {
    }

    public HttpResponseException(string message)
        : base(message)
    {
    }

    public HttpResponseException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// Codes named in the switch get their own text, and 499 also gets a custom message. Any other
    /// code falls back to text chosen by its range.
    /// </summary>
    public static string StandardMessage(int responseCode)
    {
        var standardMessage = "";
        switch (responseCode)
        {
            case 400:
                standardMessage = "The request was invalid or could not be understood by the server.";
                break;
            case 401:
                standardMessage = "The API key is missing or invalid";
                break;
            case 403:
                standardMessage = "The API user does not have permission to perform the requested operation.";
                break;
            case 404:
                standardMessage = "The requested resource was not found with the given identifier.";
                break;
            case 406:
                standardMessage = "The request contains references to fields that don't exist.";
                break;
            case 409:
                standardMessage = "The request is attempting to create a duplicate object.";
                break;
            case 422:
                standardMessage = "The Procore business logic is unable to process the request.";
                break;
            case 499:
                standardMessage = "The max limit of employees has been reached.";
                break;
            case 500:
                standardMessage = "The request failed due to a server error.";
                break;
            case 502:
                standardMessage = "A gateway error occurred. Either the load balancer or web server had trouble. Try again.";
                break;
            case 503:
                standardMessage = "The Procore service is not available. Try again later";
                break;
            default:
                // For example, 418 gives "Unspecified client request error.", 504 gives
                // "Unspecified server error.", and 302 or 0 gives the generic message.
                if (responseCode >= 400 && responseCode < 500)
                    standardMessage = "Unspecified client request error.";
                else if (responseCode >= 500 && responseCode < 600)
                    standardMessage = "Unspecified server error.";
                else
                    standardMessage = "Unspecified HTTP Response error.";
                break;
        }

        return standardMessage;
    }
}
