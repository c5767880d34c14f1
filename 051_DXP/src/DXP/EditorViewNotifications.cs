namespace DXP
{
    /// <summary>
    /// Document notifications of an editor view's life (a document's view made and destroyed). The
    /// host's declared document codes (RT_ClientServerInterface.Consts) hold none of that meaning, so
    /// these take new codes past the declared ones.
    /// </summary>
    public static class DocumentNotifications
    {
        public const int DOCNOTIFY_VIEWCREATED = 601;
        public const int DOCNOTIFY_VIEWDESTROYED = 602;
    }

    /// <summary>
    /// View notifications of an editor view (the document's properties to be shown); a new code past
    /// the host's declared view codes.
    /// </summary>
    public static class ViewNotifications
    {
        public const int EDITORVIEWNOTIFY_SHOWDOCUMENTPROPERTIES = 1103;
    }
}
