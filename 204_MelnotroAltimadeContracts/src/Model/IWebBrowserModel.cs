/*
 * Small control surface over an embedded browser that IRepository.CreateWebBrowser builds:
 * navigation, current address, refresh, stop and cookies.
 */
namespace Melnotro.Altimade.Contracts.Model
{
    public interface IWebBrowserModel
    {
        void NavigateTo(string url);
        string GetAddress();
        void Refresh();
        void Stop();
        void SetCookies(string argURL, string argCookies);
        /// <summary>
        /// Only the single-cookie setter reports success as a bool; SetCookies returns nothing.
        /// </summary>
        bool SetCookie(string argURL, string argName, string argValue, bool argIsSecure, bool argIsHttpOnly, bool argIsSession, long argExpiry);
    }
}
