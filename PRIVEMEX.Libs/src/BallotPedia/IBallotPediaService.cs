namespace PRIVEMEX.Libs.BallotPedia;

/// <summary>
/// The BallotPedia service the library registers; no caller uses a member of it yet.
/// </summary>
public interface IBallotPediaService
{
}
