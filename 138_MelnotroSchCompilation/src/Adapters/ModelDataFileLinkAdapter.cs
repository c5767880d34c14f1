/*
 * Forwards every get and set on a data-file link to the matching state accessor of the wrapped
 * ISch_ModelDatafileLink, so writes change that object directly and nothing is stored here.
 */
using RT_Library;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class ModelDataFileLinkAdapter : ModelDataFileLinkBaseAdapter
    {
        public ModelDataFileLinkAdapter(ISch_ModelDatafileLink dataFileLink)
        {
            this.dataFileLink = dataFileLink;
        }

        public override string GetDatafileLocation()
        {
            return dataFileLink.GetState_Location();
        }

        public override string GetDatafileEntity()
        {
            return dataFileLink.GetState_EntityName();
        }

        public override string GetDatafileKind()
        {
            return dataFileLink.GetState_FileKind();
        }

        public override void SetDatafileLocation(string value)
        {
            dataFileLink.SetState_Location(value);
        }

        public override void SetDatafileEntity(string value)
        {
            dataFileLink.SetState_EntityName(value);
        }

        public override void SetDatafileKind(string value)
        {
            dataFileLink.SetState_FileKind(value);
        }

        public override TLibIdentifierKind GetDatafileLibIdentifierKind()
        {
            return dataFileLink.GetState_LibIdentifierKind();
        }

        public override string GetDatafileLibraryIdentifier()
        {
            return dataFileLink.GetState_LibraryIdentifier();
        }

        /// <summary>
        /// Not checked in the constructor, so a null link fails with NullReferenceException on its
        /// first access.
        /// </summary>
        private readonly ISch_ModelDatafileLink dataFileLink;
    }
}
