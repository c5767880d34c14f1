/*
 * Wraps a native selection history for a board, with back and forward navigation, entry recording
 * and an Enabled switch. The board constructor initialises the native object with the board's
 * implementation; the parameterless one only creates it.
 */
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using SelectionHistory_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SelectionHistory : BaseWrapper
    {
        public SelectionHistory(Primitive aOwnerBoard): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aOwnerBoard?.Implementation);
            return;
        }

        public SelectionHistory(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected SelectionHistory(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static SelectionHistory CreateDefault()
        {
            return new SelectionHistory(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSelectionHistoryImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Enabled is backed by these protected accessors, so subclasses can reach the flag without
        /// going through the property.
        /// </summary>
        protected bool GetEnabled()
        {
            return Implementation.GetEnabled();
        }

        protected void SetEnabled(bool aValue)
        {
            Implementation.SetEnabled(aValue);
        }

        /// <summary>
        /// Navigation and AddEntry take no arguments and return nothing; the position or entry they
        /// affect is kept by the native object.
        /// </summary>
        public void GoBack()
        {
            Implementation.GoBack();
        }

        public void GoForward()
        {
            Implementation.GoForward();
        }

        public void AddEntry()
        {
            Implementation.AddEntry();
        }

        public bool Enabled
        {
            get { return GetEnabled(); }
            set { SetEnabled(value); }
        }

        /// <summary>
        /// Casts the inherited field on each access; a mismatched implementation type throws
        /// InvalidCastException.
        /// </summary>
        internal ISelectionHistoryImplementation Implementation
        {
            get { return (ISelectionHistoryImplementation)implementation; }
        }
    }
}
