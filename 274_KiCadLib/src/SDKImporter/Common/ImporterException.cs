/*
 * Carries a message-only import error that importers catch and log as critical.
 */
using System;

namespace SDKImporter.Common
{
    class ImporterException : Exception
    {
        public ImporterException(string message)
            : base(message)
        {
        }
    }
}
