/*
 * Forms the shared base for the PCB selection filters. It declares no fields, and every query or
 * setting goes straight to the implementation cast to the filter interface. Selectability is set
 * per selection object id or for all at once. The selection objects are exposed as an indexer plus
 * a count. Derived filters create the native object, and the members here only use it.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Implements its own nested interface explicitly, so SelectionObjects can hand out this
    /// instance as an indexer without the class gaining a public indexer.
    /// </summary>
    public abstract class PcbSelectionFilter : BaseWrapper, PcbSelectionFilter._SelectionObjects
    {
        #region Constructors & Destructors
        /// <summary>
        /// Reached only from a subclass constructor that calls base(). The derived filters in this
        /// namespace chain to the (bool, bool) overload instead, so this body does not run for
        /// them.
        /// </summary>
        public PcbSelectionFilter () :
            base (false, false)
        {
            InvokeCreateImplementation ();
            Implementation.InitAfterCreation ();
        }

        /// <summary>
        /// Does nothing beyond chaining, leaving native creation to the calling subclass.
        /// </summary>
        protected PcbSelectionFilter (bool dummy1, bool dummy2) :
            base (false, false)
        {}

        internal TSelectedObjectsClass_intf.IPcbSelectionFilterImplementation Implementation
        {
            get
            { return (TSelectedObjectsClass_intf.IPcbSelectionFilterImplementation) implementation; }
        }
        #endregion Constructors & Destructors

        #region Create/Destroy Methods
        #endregion Create/Destroy Methods

        #region Query/Modify Methods
        /// <summary>
        /// A null primitive is passed on as null through the null-conditional access. The answer
        /// comes entirely from the implementation.
        /// </summary>
        public bool IsSelectionAllowed (Primitive aPrimitive)
        {
            return Implementation.IsSelectionAllowed (aPrimitive?.Implementation);
        }
        #endregion Query/Modify Methods

        #region SelectionObjects
        public interface _SelectionObjects
        {
            PCBInterfaces.IPCB_SelectionObject this[int aIndex] { get; }
        }

        public int SelectionObjectsCount { get { return GetProperty_SelectionObjectsCount (); } }

        /// <summary>
        /// Returns this as the nested interface. For example, filter.SelectionObjects[2] runs the
        /// explicit indexer below, which calls GetProperty_SelectionObjects(2). Indexes are not
        /// checked here, so keep them within SelectionObjectsCount.
        /// </summary>
        public _SelectionObjects SelectionObjects { get { return this; } }

        PCBInterfaces.IPCB_SelectionObject _SelectionObjects.this[int aIndex] { get { return GetProperty_SelectionObjects (aIndex); } }

        private PCBInterfaces.IPCB_SelectionObject GetProperty_SelectionObjects (int aIndex)
        {
            return (PCBInterfaces.IPCB_SelectionObject) Implementation.GetProperty_SelectionObjects (aIndex);
        }

        private int GetProperty_SelectionObjectsCount ()
        {
            return (int) Implementation.GetProperty_SelectionObjectsCount ();
        }
        #endregion SelectionObjects

        #region IsSelectable
        /// <summary>
        /// The argument is a selection object id, and the wrapper does no mapping between it and a
        /// position in SelectionObjects.
        /// </summary>
        public bool GetIsSelectable (int aSelectionObjectId)
        {
            return (bool) Implementation.GetIsSelectable (aSelectionObjectId);
        }

        public void SetIsSelectable (int aSelectionObjectId, bool aValue)
        {
            Implementation.SetIsSelectable (aSelectionObjectId, aValue);
        }

        /// <summary>
        /// Sets one value for every selection object in a single native call instead of looping
        /// over SetIsSelectable.
        /// </summary>
        public void SetIsSelectableForAll (bool aValue)
        {
            Implementation.SetIsSelectableForAll (aValue);
        }
        #endregion IsSelectable

        #region Enabled
        /// <summary>
        /// Reads and writes go straight to the native filter, and no value is cached in the
        /// wrapper.
        /// </summary>
        public bool Enabled { get { return GetProperty_Enabled (); } set { SetProperty_Enabled (value); } }

        private bool GetProperty_Enabled ()
        {
            return (bool) Implementation.GetProperty_Enabled ();
        }

        private void SetProperty_Enabled (bool aValue)
        {
            Implementation.SetProperty_Enabled (aValue);
        }
        #endregion Enabled

        #region IgnoreAlwaysSelectable
        /// <summary>
        /// The setter routes through SetPropertyIgnoreAlwaysSelectable, which forwards to the
        /// implementation method of the same name.
        /// </summary>
        public bool IgnoreAlwaysSelectable { get { return GetProperty_IgnoreAlwaysSelectable (); } set { SetPropertyIgnoreAlwaysSelectable (value); } }

        private bool GetProperty_IgnoreAlwaysSelectable ()
        {
            return (bool) Implementation.GetProperty_IgnoreAlwaysSelectable ();
        }

        private void SetPropertyIgnoreAlwaysSelectable (bool aValue)
        {
            Implementation.SetPropertyIgnoreAlwaysSelectable (aValue);
        }
        #endregion IgnoreAlwaysSelectable

        #region ThreeStatesSettings
        /// <summary>
        /// Read-only. The storage object is returned as the implementation hands it back, only cast
        /// to the storage interface.
        /// </summary>
        public RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage ThreeStatesSettings { get { return GetProperty_ThreeStatesSettings (); } }

        private RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage GetProperty_ThreeStatesSettings ()
        {
            return (RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage) Implementation.GetProperty_ThreeStatesSettings ();
        }
        #endregion ThreeStatesSettings

        #region BoardPlaningModeAndRF20
        /// <summary>
        /// Uses the same pass-through get and set pattern as Enabled.
        /// </summary>
        public bool BoardPlaningModeAndRF20 { get { return GetProperty_BoardPlaningModeAndRF20 (); } set { SetProperty_BoardPlaningModeAndRF20 (value); } }

        private bool GetProperty_BoardPlaningModeAndRF20 ()
        {
            return (bool) Implementation.GetProperty_BoardPlaningModeAndRF20 ();
        }

        private void SetProperty_BoardPlaningModeAndRF20 (bool aValue)
        {
            Implementation.SetProperty_BoardPlaningModeAndRF20 (aValue);
        }
        #endregion BoardPlaningModeAndRF20
    }
}
