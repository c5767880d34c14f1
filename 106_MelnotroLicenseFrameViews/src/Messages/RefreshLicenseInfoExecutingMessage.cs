/*
 * Messenger message with no payload and a null sender; its type alone is the signal.
 */
using Infrastructure.Messaging.Interfaces;


namespace Melnotro.License.FrameViews.Messages
{
    internal class RefreshLicenseInfoExecutingMessage : IMessage
    {
        #region IMessage implementation

        public object Sender => null;

        #endregion
    }
}
