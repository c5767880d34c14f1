namespace SDKImporter.KiCad
{
    /// <summary>
    /// A KiCad file or document the importer cannot read on; the loaders log it as the document's
    /// critical error.
    /// </summary>
    class KiCadException : SDKImporter.Common.ImporterException
    {
        public KiCadException(string message)
            : base(message)
        {
        }
    }
}
