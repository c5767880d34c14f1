namespace EDP
{
    /// <summary>The notification callback the host may hand a .NET output generator; no generator of the tree calls it.</summary>
    public interface INotificationCallBackDotNet
    {
    }
}
