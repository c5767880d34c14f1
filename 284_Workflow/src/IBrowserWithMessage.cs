/*
 * Extends IBrowser with showing or hiding it and setting a message.
 */
namespace Workflow
{
    public interface IBrowserWithMessage : IBrowser
    {
        void BrowserVisible(bool visible);
        void SetMessage(string message);
    }
}
