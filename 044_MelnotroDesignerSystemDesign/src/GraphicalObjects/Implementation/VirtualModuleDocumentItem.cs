using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Class that represents high level module of system.  
    /// </summary>
    public sealed class VirtualModuleDocumentItem : ModuleBaseDocumentItem<VirtualModule>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualModuleDocumentItem"/> class.
        /// Implemented for cloning object with different id.
        /// </summary>
        public VirtualModuleDocumentItem(int id)
            : base(id)
        {
        }

        #endregion // Constructors

        /// <summary>
        /// Get drawing item type for this document item.
        /// </summary>
        public override DrawingDocumentItemType ItemType
            => DrawingDocumentItemType.VirtualModule;

        #region Public methods

        /// <summary>
        /// Creates an empty virtual module with a new document id; the base clone copies geometry
        /// and styles.
        /// </summary>
        public override BlockObjectDocumentItem<VirtualModule> InternalCloneToDocument(DrawingDocument document)
        {
            return new VirtualModuleDocumentItem(document.GenItemId());
        }

        #endregion // Public methods
    }
}
