using System;

namespace SDKImporter.Common
{
    /// <summary>
    /// A source file the loader cannot read on; logged as the document's critical error.
    /// </summary>
    class ImporterException : Exception
    {
        public ImporterException(string message)
            : base(message)
        {
        }
    }
}
