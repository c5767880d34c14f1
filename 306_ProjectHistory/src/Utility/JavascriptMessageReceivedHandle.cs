/*
 * Delegate for handling a JavaScript message by its type; it returns an action, a name and data
 * through out parameters.
 */
using DXP;

namespace ProjectHistory.Utility
{
    internal delegate void JavascriptMessageReceivedHandle(string type, out TJavascriptAction action, out string name, out string data);
}
