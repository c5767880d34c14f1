namespace RT_ClientServerInterface
{
    /// <summary>
    /// The kinds of a document form notification (IDocumentFormNotification.GetCode): its codes, read
    /// as numbers by some handlers and compared with these names by others.
    /// </summary>
    public static class DocumentFormSubject
    {
        public const int DFS_NONE = 0;
        public const int DFS_SELECTED = 1;
        public const int DFS_DESELECTED = 2;
        public const int DFS_DYNAMIC_CHANGED = 3;
    }
}
