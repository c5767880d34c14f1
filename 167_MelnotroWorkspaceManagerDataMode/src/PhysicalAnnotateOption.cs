/*
 * One physical annotation option for a document, keyed by unique ID path and document name. It
 * holds the enabled flag, selection scope, order, an optional index with its start value, and a
 * suffix. All values come from the constructor and can be changed later. The object has no owner
 * document and uses its own adapter type.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    class PhysicalAnnotateOption : AbstractObject
    {
        public string UniqueIDPath { get; set; }

        public string DocumentName { get; set; }

        public bool IsEnabled { get; set; }

        public RT_Workspace.TDocAnnotationScope SelectionScope { get; set; }

        public int Order { get; set; }

        public bool IndexEnabled { get; set; }

        public int IndexStartValue { get; set; }

        public string Suffix { get; set; }

        public PhysicalAnnotateOption(string aUniqueIDPath, string aDocumentName, bool aIsEnabled, RT_Workspace.TDocAnnotationScope aSelectionScope, int aOrder, bool aIndexEnabled, int aIndexStartValue, string aSuffix)
            : base( null )
        {
            UniqueIDPath = aUniqueIDPath;
            DocumentName = aDocumentName;
            IsEnabled = aIsEnabled;
            SelectionScope = aSelectionScope;
            Order = aOrder;
            IndexEnabled = aIndexEnabled;
            IndexStartValue = aIndexStartValue;
            Suffix = aSuffix;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new PhysicalAnnotateOptionAdapter(this);
        }
    }
}
