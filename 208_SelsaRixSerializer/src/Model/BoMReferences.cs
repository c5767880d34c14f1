/*
 * Bundles a parent source id, a BOM source id and CAD reference data, all set once by the
 * constructor and read-only outside it.
 */
namespace SelsaRix.Serializer.Model
{
    public class BoMReferences
    {
        public string BomSourceId { get; private set; }
        public string ParentSourceId { get; private set; }
        public CADReferenceData CADReference { get; private set; }

        public BoMReferences(string parentId, string bomSourceId, CADReferenceData cadReference)
        {
            this.BomSourceId = bomSourceId;
            this.CADReference = cadReference;
            this.ParentSourceId = parentId;
        }
    }
}
