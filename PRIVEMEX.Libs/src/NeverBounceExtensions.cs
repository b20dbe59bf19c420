/*
 * Extension methods that read a stored NeverBounceT email check through its ResponseCode. IsValid
 * accepts four codes, including disposable, catch-all and unknown results, so only other codes
 * count as failures. InvalidMessage builds a plain-text label. Message builds an HTML snippet with
 * the address encoded.
 */
using System;
using System.Net;
using PRIVEMEX.Data.Db.VgCache;

public static class NeverBounceExtensions
{
    private static readonly string[] ValidCodes = new string[] { "valid", "disposable", "catchall", "unknown" };

    public static bool IsValid(this NeverBounceT nb)
    {
        // The match is exact and case-sensitive. A null or unlisted code, "invalid" among them,
        // gives false.
        return Array.IndexOf(ValidCodes, nb.ResponseCode) >= 0;
    }

    public static string InvalidMessage(this NeverBounceT nb)
    {
        if (nb.Sugg != "")
        {
            return nb.Email + " (Did you mean " + nb.Sugg + ")";
        }
        return nb.Email;
    }

    public static string Message(this NeverBounceT nb)
    {
        // The address is encoded once here, before it is placed into each of the HTML fragments
        // below.
        string email = WebUtility.HtmlEncode(nb.Email);
        try
        {
            switch (nb.ResponseCode)
            {
                case "valid":
                    return "Valid (Can deliver to " + email + ")";
                case "invalid":
                    return "<b>Not Valid</b> (Cannot deliver to " + email + ")";
                case "disposable":
                    return "Valid. <span class='Error'>Note: " + email + " is a temporary, disposable address</span>";
                case "catchall":
                    return "Valid. <span class='Error'>However, check " + WebUtility.HtmlEncode(nb.EmailHost.ToUpper()) + " for possible typos.</span>";
                case "unknown":
                    return "<b>Cannot tell</b> if " + email + " can receive email";
                case "*":
                    return email + " is not formatted correctly";
                default:
                    // Any code not listed lands in the catch below. So does any other exception in
                    // the switch, such as a null EmailHost in the catch-all branch, and each gives
                    // the neutral message.
                    throw new Exception("Invalid result code from NeverBounce");
            }
        }
        catch (Exception)
        {
            return "Cannot tell if " + email + " can receive email";
        }
    }
}
