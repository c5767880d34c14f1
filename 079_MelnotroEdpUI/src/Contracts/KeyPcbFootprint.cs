using RT_Library;

namespace Melnotro.Edp.UI.Contracts
{
    /// <summary>
    /// Identifies a PCB footprint by the library it is looked up in and its name. A record, so two
    /// keys with the same values find the same entry of PcbFootprintService's cache.
    /// </summary>
    public sealed record KeyPcbFootprint
    {
        public KeyPcbFootprint(TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string name)
        {
            LibIdentifierKind = libIdentifierKind;
            LibraryIdentifier = libraryIdentifier;
            Name = name;
        }

        public TLibIdentifierKind LibIdentifierKind { get; }

        public string LibraryIdentifier { get; }

        public string Name { get; }
    }
}
