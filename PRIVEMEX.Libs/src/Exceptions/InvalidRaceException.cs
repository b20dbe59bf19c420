/*
 * Custom exception with the three usual constructors (empty, message, message with inner
 * exception) and no state of its own.
 */
#region

using System;

#endregion

namespace PRIVEMEX.Libs.Exceptions;

public class InvalidRaceException : Exception
{
    public InvalidRaceException()
    {
    }

    public InvalidRaceException(string message)
        : base(message)
    {
    }

    public InvalidRaceException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
