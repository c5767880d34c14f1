namespace RT_Workspace
{
    /// <summary>
    /// The workspace manager's own document notifications, numbered after the host's document
    /// notification codes (RT_ClientServerInterface.Consts, up to 44): a project variant was
    /// selected without the workspace being refreshed.
    /// </summary>
    public enum TDOC_Notification
    {
        WM_DM_SELECT_PROJECT_VARIANT = 45
    }
}
