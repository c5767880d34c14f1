/*
 * Constant names for the file-based and stream-based implementations of the extensible library
 * service, each value equal to its field name.
 */
namespace Melnotro.ExtensibleLibraries
{
    public class NamedImplementations
    {
        public const string ExtensibleLibraryServiceFromFile = nameof(ExtensibleLibraryServiceFromFile);
        public const string ExtensibleLibraryServiceFromStream = nameof(ExtensibleLibraryServiceFromStream);
    }
}
