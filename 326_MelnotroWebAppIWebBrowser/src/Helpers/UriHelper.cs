namespace Melnotro.WebAppIWebBrowser.Helpers
{
    /// <summary>A scene's addresses, read as the web app host's scene forms read them (part 325).</summary>
    public static class UriHelper
    {
        public static string GetRelativeAddress(string baseAddress, string address) => WebAppHost97.Helpers.UriHelper.GetRelativeAddress(baseAddress, address);

        public static string GetSceneBasedAddress(string sceneAddress, string baseAddress, string address) => WebAppHost97.Helpers.UriHelper.GetSceneBasedAddress(sceneAddress, baseAddress, address);
    }
}
