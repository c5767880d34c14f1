namespace RT_NotificationHandler
{
    /// <summary>
    /// A collection of string literals related to Notification Handler.
    /// </summary>
    public class Consts
    {
    }
}
