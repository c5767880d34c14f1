namespace EDP
{
    /// <summary>The notification callback the host may hand a .NET output generator; 167's output group implements it.</summary>
    public interface INotificationCallBackDotNet
    {
        void Notify(RT_Outputs.TOutputNotificationKind notificationKind, string data);
    }
}
