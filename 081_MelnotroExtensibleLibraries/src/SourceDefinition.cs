/*
 * Mutable description of a library source with a name, a location URI and a read-only flag. The
 * parameterized constructor makes the source read-only unless told otherwise, while the
 * parameterless one leaves IsReadOnly false.
 */
using System;

namespace Melnotro.ExtensibleLibraries
{
    public class SourceDefinition : ISourceDefinition
    {
        public SourceDefinition()
        {

        }
        public SourceDefinition(string name, Uri uri, bool isReadOnly = true)
        {
            this.Name = name;
            this.Uri = uri;
            this.IsReadOnly = isReadOnly;
        }

        public string Name { get; set; }
        public Uri Uri { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
