using System;

namespace SDKImporter.Zuken
{
    /// <summary>
    /// A Zuken source the importer cannot read on (a missing node, an unknown layer or document, a
    /// corrupted structure) or an import that cannot start; the import of that document fails with
    /// its message.
    /// </summary>
    class ZukenException : Exception
    {
        public ZukenException(string message)
            : base(message)
        {
        }
    }
}
