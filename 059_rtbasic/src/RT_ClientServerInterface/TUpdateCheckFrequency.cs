namespace RT_ClientServerInterface
{
    /// <summary>
    /// How often the extension manager checks for product updates (the host's values; the options
    /// pages store them as numbers).
    /// </summary>
    public enum TUpdateCheckFrequency : byte
    {
        uch_EVERY_WEEK,
    }
}
