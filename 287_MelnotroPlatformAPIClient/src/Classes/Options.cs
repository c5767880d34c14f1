namespace Melnotro.PlatformAPIClient.Classes;

/// <summary>
/// DTO PlatformAPIClient Options parameters
/// </summary>
public class Options
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="platformAPIUrl">Platform API Url</param>
    public Options(string platformAPIUrl, string accessToken, int timeoutSecs)
    {
        // Values are fixed at construction; changing the token or URL means building a new
        // Options.
        PlatformAPIUrl = platformAPIUrl;
        AccessToken = accessToken;
        // Timeout is in seconds, as the property summary states.
        TimeoutSecs = timeoutSecs;
    }

    /// <summary>
    /// Platform API Url
    /// </summary>
    public string PlatformAPIUrl { get; }
    /// <summary>
    /// Access Token
    /// </summary>
    public string AccessToken { get; }
    /// <summary>
    /// HTTP Client Timeout (in seconds)
    /// </summary>
    public int TimeoutSecs { get; }
}
