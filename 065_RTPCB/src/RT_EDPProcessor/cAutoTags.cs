namespace RT_EDPProcessor
{
    /// <summary>
    /// Host constants cAutoTags: the tags under which the design processor associates objects with
    /// the editor's (214's collector asks for the editor selection's).
    /// </summary>
    public static class cAutoTags
    {
        public const string cAT_EditorSelectionSynchronization = "EditorSelectionSynchronization";
    }
}
