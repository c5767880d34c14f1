/*
 * Defines the data-file link contract used by ImplementationBaseAdapter: getters and setters for
 * location, entity and kind, and read-only library identifier data.
 */
using RT_Library;

namespace Melnotro.Sch.Compilation.Adapters
{
    public abstract class ModelDataFileLinkBaseAdapter
    {
        public abstract string GetDatafileLocation();
        public abstract string GetDatafileEntity();
        public abstract string GetDatafileKind();
        public abstract void SetDatafileLocation(string value);
        public abstract void SetDatafileEntity(string value);
        public abstract void SetDatafileKind(string value);
        /// <summary>
        /// Implementations choose their source; the static adapter derives the kind from the
        /// location string.
        /// </summary>
        public abstract TLibIdentifierKind GetDatafileLibIdentifierKind();
        public abstract string GetDatafileLibraryIdentifier();
    }
}
