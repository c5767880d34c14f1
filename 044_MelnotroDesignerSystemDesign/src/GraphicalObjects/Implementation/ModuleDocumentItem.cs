using System.Collections.Generic;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Class that represents high level module of system.  
    /// </summary>
    public sealed class ModuleDocumentItem : ModuleBaseDocumentItem<Module>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleDocumentItem"/> class.
        /// Implemented for cloning object with different id.
        /// </summary>
        public ModuleDocumentItem(int id)
            : base(id)
        {
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Name of board file itself (.pcbDoc).
        /// </summary>
        [ObservableProperty]
        public string BoardFileName
        {
            // Board file name and source project live on the logical module's Source, not on this
            // item.
            get => LogicalObject.Source.BoardFileName;
            set
            {
                // An unchanged value raises no change notification.
                if (LogicalObject.Source.BoardFileName == value)
                    return;

                LogicalObject.Source.BoardFileName = value;
                OnPropertyChanged(nameof(BoardFileName));
            }
        }

        /// <summary>
        /// Gets functional block collection for this module.
        /// </summary>
        [ObservableProperty]
        public IEnumerable<FunctionalBlock> FunctionalBlocks => LogicalObject.FunctionalBlocks;

        /// <summary>
        /// The flag identifies that module describes basic programming model
        /// (registers) of the chip.
        /// </summary>
        [ObservableProperty]
        public bool IsSystem
        {
            // The system flag is stored on the logical module; this item only forwards it and
            // raises the notification.
            get => LogicalObject.IsSystem;
            set
            {
                if (LogicalObject.IsSystem == value)
                    return;

                LogicalObject.IsSystem = value;
                OnPropertyChanged(nameof(IsSystem));
            }
        }

        /// <summary>
        /// Get drawing item type for this document item.
        /// </summary>
        public override DrawingDocumentItemType ItemType
            => DrawingDocumentItemType.Module;

        /// <summary>
        /// Source project of the module.
        /// </summary>
        [ObservableProperty]
        public string Source
        {
            // Exposed as Source but maps to the SourceProject of the logical module's Source.
            get => LogicalObject.Source.SourceProject;
            set
            {
                // An unchanged project name raises no change notification.
                if (LogicalObject.Source.SourceProject == value)
                    return;

                LogicalObject.Source.SourceProject = value;
                OnPropertyChanged(nameof(Source));
            }
        }
        #endregion // Properties

        #region Public methods

        /// <summary>
        /// Creates an empty module with a new document id; the base clone then copies rectangle,
        /// document and styles onto it.
        /// </summary>
        public override BlockObjectDocumentItem<Module> InternalCloneToDocument(DrawingDocument document)
        {
            return new ModuleDocumentItem(document.GenItemId());
        }

        #endregion // Public methods
    }
}
