/*
 * Wraps a native calculator for signal length and delay, forwarding each method to the native
 * object and returning its long or double result unchanged. The native object comes from the
 * factory call in CreateImplementation. Only the Net and PinPair constructor also initialises it
 * with those objects.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class AccordionNetSignalCalculator : BaseWrapper
    {
        public AccordionNetSignalCalculator(Net aNet, PinPair aPinPair) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aNet == null ? null : aNet.Implementation, aPinPair == null ? null : aPinPair.Implementation);
        }
        /// <summary>
        /// Creates the native object but skips InitAfterCreation, unlike the constructor above.
        /// </summary>
        public AccordionNetSignalCalculator() : base(false, false)
        {
            InvokeCreateImplementation();
        }
        protected AccordionNetSignalCalculator(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static AccordionNetSignalCalculator CreateDefault()
        {
          return new AccordionNetSignalCalculator(false, false);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() 
        {
            // Asks the factory with IntPtr.Zero, then registers this wrapper on the new native
            // object before returning it.
            implementation = NativeImplementationFactory.Instance.CreateAccordionNetSignalCalculatorImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The settings pass through unchanged, the tunable list is unwrapped with null staying
        /// null, and the cluster list is a raw pointer.
        /// </summary>
        public long GetSignalLength(RT_PCB.IPCB_AccordionMakerSettings aSettings, TunableSegmentList aTunableList, System.IntPtr aClasterList)
        {
          return Implementation.GetSignalLength(aSettings, aTunableList == null ? null : aTunableList.Implementation, aClasterList);
        }
        public long GetSignalLengthFromList(System.IntPtr aList)
        {
          return Implementation.GetSignalLengthFromList(aList);
        }
        public double GetSignalDelayFromList(System.IntPtr aList)
        {
          return Implementation.GetSignalDelayFromList(aList);
        }
        internal new AccordionObject_intf.IAccordionNetSignalCalculatorImplementation Implementation
        {
            get
            {
                return (AccordionObject_intf.IAccordionNetSignalCalculatorImplementation)implementation;
            }
        }
    }
}
