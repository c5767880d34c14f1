namespace SelsaRix.ConfigurationStore.Enums
{
    /// <summary>
    /// The icon of a SelsaRix message box. The order of the members sets their underlying values,
    /// which begin at zero, so new members go at the end. (Part 261 carries a copy without Warning.)
    /// </summary>
    public enum EMessageBoxIcon
    {
        Error,
        Question,
        Exclamation,
        Information,
        Warning
    }
}
