/*
 * Wraps a native minimum-width violation on top of CenteredCustomDrawnViolation, using the same
 * create, link and initialize sequence as the other violation wrappers. Its fullest constructor
 * adds a third primitive, a bounding rectangle and a layer. The properties forward to the native
 * implementation. HelperPrim converts between Primitive wrappers and their implementations in both
 * directions, ViolationArea can be read and written, and TextLocation and ViolationText can only
 * be read.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Minimum width violation.
    /// </summary>
    public class MinWidthViolation : CenteredCustomDrawnViolation
    {
        /// <summary>
        /// This is the only form that takes three primitives plus a rectangle and a layer. prim3 is
        /// passed with the same ?. null handling as the others.
        /// </summary>
        public MinWidthViolation(Primitive aRule, Primitive prim1, Primitive prim2, Primitive prim3, RT_PCB.TCoordRectWrapper aViolBR, RT_PCB.TV7_LayerWrapper aViolLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMinWidthViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, prim3?.Implementation, aViolBR, aViolLayer);
        }

        public MinWidthViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MinWidthViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates its own native object before passing the data-model primitive to
        /// InitAfterCreation.
        /// </summary>
        public MinWidthViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MinWidthViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static MinWidthViolation CreateDefault()
        {
            return new MinWidthViolation(false, false);
        }

        private Primitive GetProperty_HelperPrim()
        {
            // The native getter returns an implementation object, which GetManagedWrapper turns
            // back into a Primitive wrapper for callers.
            return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.GetProperty_HelperPrim());
        }

        private RT_PCB.TCoordPointWrapper GetProperty_TextLocation()
        {
            return this.Implementation.GetProperty_TextLocation();
        }

        private RT_PCB.TCoordRectWrapper GetProperty_ViolationArea()
        {
            return this.Implementation.GetProperty_ViolationArea();
        }

        private string GetProperty_ViolationText()
        {
            return this.Implementation.GetProperty_ViolationText();
        }

        private void SetProperty_HelperPrim(Primitive aValue)
        {
            // A null value is sent on as null instead of throwing on the ?. access.
            this.Implementation.SetProperty_HelperPrim(aValue?.Implementation);
        }

        private void SetProperty_ViolationArea(RT_PCB.TCoordRectWrapper aValue)
        {
            this.Implementation.SetProperty_ViolationArea(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateMinWidthViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Asks the native implementation for the text height on every call. The wrapper computes
        /// nothing itself.
        /// </summary>
        public int GetTextHeight()
        {
            return this.Implementation.GetTextHeight();
        }

        public Primitive HelperPrim
        {
            get { return this.GetProperty_HelperPrim(); }
            set { this.SetProperty_HelperPrim(value); }
        }

        /// <summary>
        /// There is no setter: the text position is only read from the native side.
        /// </summary>
        public RT_PCB.TCoordPointWrapper TextLocation
        {
            get { return this.GetProperty_TextLocation(); }
        }

        public string ViolationText
        {
            get { return this.GetProperty_ViolationText(); }
        }

        /// <summary>
        /// The setter sends the rectangle wrapper to the implementation as is.
        /// </summary>
        public RT_PCB.TCoordRectWrapper ViolationArea
        {
            get { return this.GetProperty_ViolationArea(); }
            set { this.SetProperty_ViolationArea(value); }
        }

        internal MinimumWidthViolation_intf.IMinWidthViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMinWidthViolationImplementation)this.implementation; }
        }
    }
}
