namespace Melnotro.WebAppIWebBrowser.Constants
{
    /// <summary>
    /// Shared URI string constants.
    /// </summary>
    public static class UriConsts
    {
        public const string AboutBlank = "about:blank";
        public const string WwwPart = "www.";
    }
}
