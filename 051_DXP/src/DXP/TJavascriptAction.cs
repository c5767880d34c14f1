namespace DXP
{
    /// <summary>
    /// What the host's HTML view does after a script message: run its default script, or call the
    /// page's callback of the given name with the given data.
    /// </summary>
    public enum TJavascriptAction
    {
        TJS_RunDefaultJS,
        ja_CALLBACK
    }
}
