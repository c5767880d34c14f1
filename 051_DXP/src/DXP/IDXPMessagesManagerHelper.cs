using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on the messages manager given as an argument.
    /// </summary>
    public static class IDXPMessagesManagerHelper
    {
        public static IDXPMessageItemDetails CreateMesssageItemDetails(IDXPMessagesManager manager) => manager.CreateMesssageItemDetails();
    }
}
