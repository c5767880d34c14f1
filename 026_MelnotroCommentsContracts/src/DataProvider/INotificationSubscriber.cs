/*
 * Subscribe and Unsubscribe, each reporting its outcome as a bool.
 */
namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface INotificationSubscriber
    {
        bool Subscribe();
        bool Unsubscribe();
    }
}
