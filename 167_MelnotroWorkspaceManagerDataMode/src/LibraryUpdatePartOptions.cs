/*
 * Collects the options for updating a placed part from a library: which aspects to update, which
 * existing settings to keep, the new identifiers to apply, and flags reporting whether the update
 * changed parameters or models. The object has no owner, and SetState_Default puts it into its
 * standard state.
 */
using Melnotro.Dxp.Gui.Layout.TreeListAdapter;
using DXP;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region LibraryUpdatePartOptions
    internal class LibraryUpdatePartOptions : AbstractObject
    {
        #region Properties

        public bool FullReplace { get; set; }
        public bool UpdateDesignatorLock { get; set; }
        public bool UpdatePartIDLock { get; set; }
        public bool PreserveParameterLocations { get; set; }
        public bool PreserveParameterVisibility { get; set; }

        public bool DoGraphics { get; set; }
        public bool DoParameters { get; set; }
        public bool DoModels { get; set; }

        public bool DoUpdate { get; set; }
        public string NewLibFullIdentifier { get; set; }
        public string NewDesignItemID { get; set; }
        public string NewSymbolLibraryPath { get; set; }
        public string NewSymbolReference { get; set; }
        public string NewLifeCycleState { get; set; }
        public string NewFootprint { get; set; }

        public Part LibraryPart { get; set; }
        public SheetSymbol DeviceSheet { get; set; }
        // Tells us if an update found changes in Parameters
        public bool CreatedParamChanges { get; set; }
        // Tells us if an update found changes in Models
        public bool CreatedModelChanges { get; set; }
        #endregion
        #region Constructors, Destructors

        /// <summary>
        /// Passes null as owner and does not call SetState_Default, so until that call every flag
        /// is false and every string and reference is null.
        /// </summary>
        public LibraryUpdatePartOptions() : base(null)
        {
        }
        #endregion
        #region AbstractObject Members

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new LibraryUpdatePartOptionsAdapter(this);
        }
        #endregion
        #region Operations

        /// <summary>
        /// Turns every update and preserve flag on, sets the new identifiers to empty strings,
        /// drops the library part and device sheet, and resets both change flags so results of an
        /// earlier update are not carried over.
        /// </summary>
        public void SetState_Default()
        {
            // Global flags
            DoUpdate = true;

            //  New properties for the component
            NewLibFullIdentifier = string.Empty;
            NewDesignItemID = string.Empty;
            NewSymbolLibraryPath = string.Empty;
            NewSymbolReference = string.Empty;
            NewLifeCycleState = string.Empty;
            NewFootprint = string.Empty;
            // Other vital properties
            LibraryPart = null;
            DeviceSheet = null;
            // Output from the update...
            CreatedParamChanges = false;
            CreatedModelChanges = false;
            FullReplace = true;
            UpdateDesignatorLock = true;
            UpdatePartIDLock = true;
            PreserveParameterLocations = true;
            PreserveParameterVisibility = true;
            DoGraphics = true;
            DoParameters = true;
            DoModels = true;
        }
        #endregion
    }
    #endregion
}
