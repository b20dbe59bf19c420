/*
 * Adds no data beyond Exception, so callers catch it by type; the message and inner cause are both
 * optional.
 */
#region

using System;

#endregion

namespace PRIVEMEX.Libs.Exceptions;

public class InvalidSubstitutionCodeException : Exception
{
    public InvalidSubstitutionCodeException()
    {
    }

    public InvalidSubstitutionCodeException(string message)
        : base(message)
    {
    }

    public InvalidSubstitutionCodeException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
