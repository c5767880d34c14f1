namespace ConstraintsManager.Module
{
    /// <summary>
    /// The keys of a proxied command's state: whether the command is shown and whether checked.
    /// </summary>
    internal static class CommandStateKeys
    {
        public const string Visible = "Visible";
        public const string Checked = "Checked";
    }
}
