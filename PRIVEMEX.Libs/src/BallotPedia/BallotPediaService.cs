namespace PRIVEMEX.Libs.BallotPedia;

/// <summary>
/// Implements the memberless IBallotPediaService so the registered type resolves.
/// </summary>
public class BallotPediaService : IBallotPediaService
{
}
