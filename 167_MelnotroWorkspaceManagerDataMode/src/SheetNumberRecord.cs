/*
 * Record that pairs a document name and unique ID path with a sheet number. All three values are
 * set once in the constructor, and the record has no owner document and uses its own adapter type.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    class SheetNumberRecord : AbstractObject
    {
        public string DocumentName { get; private set; }

        public string UniqueIDPath { get; private set; }

        public string SheetNumber { get; private set; }

        public SheetNumberRecord(string aDocumentName, string aUniqueIDPath, string aSheetNumber)
            : base( null )
        {
            DocumentName = aDocumentName;
            UniqueIDPath = aUniqueIDPath;
            SheetNumber = aSheetNumber;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new SheetNumberRecordAdapter(this);
        }
    }
}
