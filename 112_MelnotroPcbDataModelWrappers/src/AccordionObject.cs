/*
 * Concrete single-net accordion wrapper. It supplies the native accordion object through the
 * factory and adds length and gauge reporting, plus the net name, on top of what
 * AbstractAccordionObject forwards. Every public constructor chains to the base class's do-nothing
 * constructor, then creates the native object once. It is then initialised in one of three ways:
 * from a board, a primitive and a click point; with no arguments; or from a data-model primitive.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class AccordionObject : AbstractAccordionObject
    {
        /// <summary>
        /// The click coordinates and the aInternal flag, which defaults to true, go straight to the
        /// accordion-specific native initialiser.
        /// </summary>
        public AccordionObject(Board aBoard, Primitive p, int clickedX, int clickedY, bool aInternal = true) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IAccordionObjectImplementation(aBoard == null ? null : aBoard.Implementation, p == null ? null : p.Implementation, clickedX, clickedY, aInternal);
        }
        public AccordionObject() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public AccordionObject(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected AccordionObject(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        /// <summary>
        /// Returns a wrapper whose constructor created no native object, unlike the public
        /// constructors.
        /// </summary>
        internal static AccordionObject CreateDefault()
        {
          return new AccordionObject(false, false);
        }
        private int GetState_AccordionLength()
        {
          return Implementation.GetState_AccordionLength();
        }
        private string GetProperty_NetName()
        {
          return Implementation.GetProperty_NetName();
        }
        private void SetProperty_AccordionLength(int value)
        {
          Implementation.SetProperty_AccordionLength(value);
        }
        private void SetProperty_NetName(string value)
        {
          Implementation.SetProperty_NetName(value);
        }
        /// <summary>
        /// Overrides the creation hook. It stores the new native object in the inherited field,
        /// links it back to this wrapper, and returns it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() 
        {
            implementation = NativeImplementationFactory.Instance.CreateAccordionObjectImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// A four-argument overload next to the inherited three-argument UpdateGauge.
        /// UpdateGauge(g, x, y) still calls the base version, while UpdateGauge(g, pos, x, y)
        /// reaches the separately named native method.
        /// </summary>
        public void UpdateGauge(System.IntPtr gauge, int position, int x, int y)
        {
            Implementation.UpdateGauge_IAccordionObjectImplementation(gauge, position, x, y);
        }
        /// <summary>
        /// The signal and routed lengths are ints supplied by the caller, and the two reporting
        /// methods below take the same pair in the same order.
        /// </summary>
        public void TryUpdateGauge(int signalLength, int routedLength)
        {
            Implementation.TryUpdateGauge(signalLength, routedLength);
        }
        public void ViewManager_UpdateNetLength(int signalLength, int routedLength)
        {
            Implementation.ViewManager_UpdateNetLength(signalLength, routedLength);
        }
        public void ReportLengths(int signalLength, int routedLength)
        {
            Implementation.ReportLengths(signalLength, routedLength);
        }
        public void BoundingBoxInvalidate()
        {
            Implementation.BoundingBoxInvalidate();
        }
        public void LengthAndDelayInvalidate()
        {
            Implementation.LengthAndDelayInvalidate();
        }

        /// <summary>
        /// The getter goes to GetState_AccordionLength but the setter to
        /// SetProperty_AccordionLength, so reading and writing reach differently named native
        /// members.
        /// </summary>
        public int AccordionLength
        {
            get
            {
                return GetState_AccordionLength();
            }
            set
            {
                SetProperty_AccordionLength(value);
            }
        }

        public string NetName
        {
            get
            {
                return GetProperty_NetName();
            }
            set
            {
                SetProperty_NetName(value);
            }
        }

        /// <summary>
        /// Shadows the base Implementation with the single-net interface. The cast throws
        /// InvalidCastException if the stored object does not implement it.
        /// </summary>
        internal new AccordionObject_intf.IAccordionObjectImplementation Implementation
        {
            get
            {
                return (AccordionObject_intf.IAccordionObjectImplementation)implementation;
            }
        }
    }
}
