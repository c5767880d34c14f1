using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a message's details given as an argument.
    /// </summary>
    public static class IDXPMessageItemDetailsHelper
    {
        public static IDXPMessageSubItem GetRootItem(IDXPMessageItemDetails details) => details.GetRootItem();
    }
}
