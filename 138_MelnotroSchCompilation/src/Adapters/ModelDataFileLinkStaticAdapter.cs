/*
 * Holds data-file link values in memory rather than in a schematic object. The parameterless
 * constructor leaves every field null; ImplementationBaseAdapter uses it when DM_SetDatafileCount
 * grows the list.
 */
using Melnotro.Sch.Base.EdpUtils;
using RT_Library;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class ModelDataFileLinkStaticAdapter : ModelDataFileLinkBaseAdapter
    {
        public ModelDataFileLinkStaticAdapter()
        {
        }

        public ModelDataFileLinkStaticAdapter(string location, string entity, string kind, string libIdentifier = null)
        {
            datafileLocation = location;
            datafileEntity = entity;
            datafileKind = kind;
            // A null identifier is stored as an empty string; the parameterless constructor leaves
            // it null.
            this.libIdentifier = libIdentifier ?? string.Empty;
        }

        public override string GetDatafileLocation()
        {
            return datafileLocation;
        }

        public override string GetDatafileEntity()
        {
            return datafileEntity;
        }

        public override string GetDatafileKind()
        {
            return datafileKind;
        }

        public override void SetDatafileLocation(string value)
        {
            datafileLocation = value;
        }

        public override void SetDatafileEntity(string value)
        {
            datafileEntity = value;
        }

        public override void SetDatafileKind(string value)
        {
            datafileKind = value;
        }

        public override TLibIdentifierKind GetDatafileLibIdentifierKind()
        {
            // The kind is worked out from the current location, not from libIdentifier, and is
            // recomputed on every call, so SetDatafileLocation also changes it.
            return datafileLocation.GetLibIdentifierKindFromIdentifier();
        }

        public override string GetDatafileLibraryIdentifier()
        {
            return libIdentifier;
        }

        /// <summary>
        /// Set only by the four-argument constructor; no setter changes it.
        /// </summary>
        private readonly string libIdentifier;
        private string datafileLocation;
        private string datafileEntity;
        private string datafileKind;
    }
}
