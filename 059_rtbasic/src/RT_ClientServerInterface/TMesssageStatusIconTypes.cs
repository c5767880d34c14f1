namespace RT_ClientServerInterface
{
    /// <summary>
    /// The messages panel's status icons, by their image index (a message's image index).
    /// </summary>
    public enum TMesssageStatusIconTypes
    {
        MicroStatusIcon_Information,
        MicroStatusIcon_Critical,
    }

    /// <summary>
    /// How a line of a message's details is shown.
    /// </summary>
    public enum TDetailsTextFlags
    {
        DetailsTextFlag_None,
        DetailsTextFlag_BackgroundYellow,
    }

    /// <summary>
    /// A message's details line added with its text flags (the newer host's form of AddSubItem):
    /// the line is added without an image and returned; the host's sub-items here keep no flags.
    /// </summary>
    public static class IDXPMessageSubItemExtensions
    {
        public static IDXPMessageSubItem AddSubItem(this IDXPMessageSubItem item, string argText, TDetailsTextFlags argFlags, string argCallBackProcess, string argCallBackParameters)
        {
            item.AddSubItem(argText, 0, argCallBackProcess, argCallBackParameters);
            return item.GetItem(item.GetCount() - 1);
        }
    }
}
