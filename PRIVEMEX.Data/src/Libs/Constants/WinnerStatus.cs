/*
 * Single-letter codes naming winner, runoff, withdrawn and deceased statuses.
 */
namespace PRIVEMEX.Data.Libs.Constants;

public record WinnerStatus
{
    public const string Winner   = "W";
    public const string Runoff   = "R";
    public const string Withdrawn = "N";
    public const string Deceased  = "D";
}
