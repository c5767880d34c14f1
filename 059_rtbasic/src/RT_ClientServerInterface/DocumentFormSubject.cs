namespace RT_ClientServerInterface
{
    /// <summary>
    /// The kinds of a document form notification (IDocumentFormNotification.GetCode).
    /// </summary>
    public enum DocumentFormSubject
    {
        DFS_NONE,
        DFS_SELECTED,
        DFS_DESELECTED,
        DFS_DYNAMIC_CHANGED,
    }
}
