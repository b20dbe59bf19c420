using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PRIVEMEX.Data.Libs;

public static class StringUtil
{
    /// <summary>
    /// Cuts text into slices of linesPerSlice lines each, the lines split on separator; the last
    /// slice may be shorter.
    /// </summary>
    public static IEnumerable<string> StringSliceDice(string text, char separator, int linesPerSlice)
    {
        var lines = (text ?? "").Split(separator);
        for (var i = 0; i < lines.Length; i += linesPerSlice)
            yield return string.Join(separator, lines.Skip(i).Take(linesPerSlice));
    }

    public static string RemovePunctuation(string text) =>
        new((text ?? "").Where(c => !char.IsPunctuation(c)).ToArray());

    /// <summary>
    /// Lower case words without punctuation, one space apart, so that searches for the same name
    /// written differently compare equal.
    /// </summary>
    public static string StandardizeSearchWords(string text) =>
        string.Join(' ', RemovePunctuation(text).ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries));

    /// <summary>
    /// The name with the first copy number " (2)", " (3)", ... that none of the existing names has.
    /// </summary>
    public static string AppendCopyNumber(string name, string[] existingNames)
    {
        var number = 2;
        while (existingNames.Contains($"{name} ({number})"))
            number++;
        return $"{name} ({number})";
    }

    public static string Join(string separator, bool skipEmpty, params string[] values) =>
        string.Join(separator, skipEmpty ? values.Where(v => !string.IsNullOrWhiteSpace(v)) : values);
}
