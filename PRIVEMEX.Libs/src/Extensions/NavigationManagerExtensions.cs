#region

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;

#endregion

namespace PRIVEMEX.Libs.Extensions;

/// <summary>
/// Query string helpers for Blazor navigation.
/// </summary>
public static class NavigationManagerExtensions
{
    /// <summary>
    ///     The function takes a NavigationManager object, a string key, and an out parameter of type T. The function returns a
    ///     boolean value
    /// </summary>
    /// <param name="navManager">The NavigationManager instance.</param>
    /// <param name="key">The key of the query string parameter you want to retrieve.</param>
    /// <param name="value">This is the value that will be returned by the function.</param>
    /// <returns>A boolean value.</returns>
    public static bool TryGetQueryString<T>(this NavigationManager navManager, string key, out T value)
    {
        // Only int, string and decimal are handled; any other T, a missing key, or a value that
        // fails to parse ends in the default-and-false path below.
        if (QueryHelpers.ParseQuery(navManager.ToAbsoluteUri(navManager.Uri).Query).TryGetValue(key, out var output))
        {
            if (typeof(T) == typeof(int))
                if (int.TryParse(output, out var intValue))
                {
                    value = (T)(object)intValue;
                    return true;
                }

            // For a repeated key the StringValues joins all values with commas, so "?a=1&a=2"
            // yields "1,2" for string, and int parsing of that fails.
            if (typeof(T) == typeof(string))
            {
                value = (T)(object)output.ToString();
                return true;
            }

            if (typeof(T) == typeof(decimal))
                if (decimal.TryParse(output, out var decimalValue))
                {
                    value = (T)(object)decimalValue;
                    return true;
                }
        }

        value = default;
        return false;
    }
}
