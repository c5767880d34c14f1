/*
 * Wraps an integer code given at construction and hands it back unchanged through the notification
 * interface.
 */
using SCHInterfaces;

#nullable enable
namespace Melnotro.Har.Base.AssistantNotifications;

public class AssistantNotification : IAssistantNotification
{
    private readonly int code;

    public AssistantNotification(int code)
    {
        this.code = code;
    }

    public int GetState_Code()
    {
        return code;
    }
}
