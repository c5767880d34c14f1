namespace ProjectHistory
{
    /// <summary>
    /// The plug-in's texts (not in the first commit; written from their callers): the caption of a
    /// history page, formatted with the document's or project's name.
    /// </summary>
    internal static class LocalizedStrings
    {
        public const string PanelCaptionFormat = "{0} History";
    }
}
