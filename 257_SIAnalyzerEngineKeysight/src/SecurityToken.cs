namespace SIAnalyzer.Engine.Keysight;

/// <summary>
/// The licence token the solver is started with (--melnotro-token), which unlocks the solver for the
/// given number of nets. The token is a licence key: none is made here, so the solver runs with an
/// empty token and refuses the run, as it refuses any run it holds no licence for.
/// </summary>
internal static class SecurityToken
{
    public static string GenerateToken(int numberOfNets) => string.Empty;
}
