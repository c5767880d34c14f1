
/*
 * Thin wrapper over a schematic model data file link. It reads and writes the link's location,
 * entity name and file kind, and reads its library identifier kind and identifier. The setters
 * write straight to the wrapped link, so changes land on the underlying object.
 */
namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ModelDataFileLinkAdapter
    {
        private readonly Rt_Schematic.ISch_ModelDatafileLink dataFileLink;

        public ModelDataFileLinkAdapter(Rt_Schematic.ISch_ModelDatafileLink dataFileLink)
        {
            this.dataFileLink = dataFileLink;
        }

        public string GetDatafileLocation()
        {
            return dataFileLink.GetState_Location();
        }

        public string GetDatafileEntity()
        {
            return dataFileLink.GetState_EntityName();
        }

        public string GetDatafileKind()
        {
            return dataFileLink.GetState_FileKind();
        }

        public void SetDatafileLocation(string value)
        {
            dataFileLink.SetState_Location(value);
        }

        public void SetDatafileEntity(string value)
        {
            dataFileLink.SetState_EntityName(value);
        }

        public void SetDatafileKind(string value)
        {
            dataFileLink.SetState_FileKind(value);
        }

        /// <summary>
        /// These two have no setters. ImplementationAdapter reads them from the first link to
        /// choose the integrated library lookup.
        /// </summary>
        public RT_Library.TLibIdentifierKind GetDatafileLibIdentifierKind()
        {
            return dataFileLink.GetState_LibIdentifierKind();
        }

        public string GetDatafileLibraryIdentifier()
        {
            return dataFileLink.GetState_LibraryIdentifier();
        }
    }
}
