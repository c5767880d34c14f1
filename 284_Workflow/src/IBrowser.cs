/*
 * Declares control of a browser: navigating to a URL, clearing or setting cookies, and setting one
 * element's attribute value.
 */
namespace Workflow
{
    public interface IBrowser
    {
        void NavigateTo(string url);
        void ClearCookies();
        void SetCookie(string url, string name, string value, bool isSecure, bool isHttpOnly, bool isSession, long expiry);
        void SetElementAttributeValue(string elementId, string attribute, string value);
    }
}
