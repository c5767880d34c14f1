namespace RT_ClientServerInterface
{
    /// <summary>
    /// Which objects a snippet is made of: all objects, or the union of the selected ones.
    /// </summary>
    public enum TSnippetCreationMode
    {
        eSnippetCreationMode_AllObjects,
        eSnippetCreationMode_UnionObjects
    }
}
