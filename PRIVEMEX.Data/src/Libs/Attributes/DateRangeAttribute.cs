/*
 * Validation attribute that accepts only a DateTime between Minimum and Maximum inclusive, by
 * default from now through 365 days ahead.
 */
using System;
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Db;

namespace PRIVEMEX.Data.Libs.Attributes;

public class DateRangeAttribute : ValidationAttribute
{
    public DateTime Minimum { get; set; }
    public DateTime Maximum { get; set; }
    public DateRangeAttribute()
    {
        Minimum = DateTimeUtil.CTNow();
        Maximum = DateTimeUtil.CTNow().AddDays(365);
    }
    public override bool IsValid(object? value)
    {
        // Null and non-DateTime values always fail.
        if (value == null)
            return false;
        if (value is DateTime DATE)
        {
            return DATE >= Minimum && DATE <= Maximum;
        }
        return false;
    }
}
