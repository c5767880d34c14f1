/*
 * Diff-pair variant of the accordion wrapper. On top of AbstractAccordionObject it tracks a second
 * net and a separator index, and its gauge and length-reporting methods take lengths for both
 * nets. Construction mirrors AccordionObject: each constructor chains to the base do-nothing
 * constructor, so the native object is made once here, through the diff-pair factory call. Its
 * property accessors are public methods, so OtherNet, OtherNetName and SeparatorInd can be used
 * either as properties or through GetProperty_ and SetProperty_ directly, and both paths make the
 * same native call.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class AccordionObjectDiffPair : AbstractAccordionObject
    {
        /// <summary>
        /// Uses the diff-pair-specific native initialiser, and aInternal defaults to true.
        /// </summary>
        public AccordionObjectDiffPair(Board aBoard, Primitive p, int clickedX, int clickedY, bool aInternal = true) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IAccordionObjectDiffPairImplementation(aBoard == null ? null : aBoard.Implementation, p == null ? null : p.Implementation, clickedX, clickedY, aInternal);
        }
        public AccordionObjectDiffPair() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public AccordionObjectDiffPair(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected AccordionObjectDiffPair(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static AccordionObjectDiffPair CreateDefault()
        {
          return new AccordionObjectDiffPair(false, false);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() 
        {
            implementation = NativeImplementationFactory.Instance.CreateAccordionObjectDiffPairImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// An overload next to the inherited UpdateGauge(IntPtr, int, int). This one also carries a
        /// status string for each net, negative first and then positive.
        /// </summary>
        public void UpdateGauge(System.IntPtr gauge, int position, string negativeNetStatus, string positiveNetStatus, int x, int y)
        {
            Implementation.UpdateGauge_IAccordionObjectDiffPairImplementation(gauge, position, negativeNetStatus, positiveNetStatus, x, y);
        }
        /// <summary>
        /// onCoordToStrCallback defaults to null and always goes through
        /// CoordToStringFncMethodWrapper.Create. The native side therefore receives whatever that
        /// factory returns, including for a null delegate.
        /// </summary>
        public string GetGaugeStatusString(string netName, int oldLength, int currentLength, Melnotro.Pcb.DataModel.Wrappers.CoordToStringFncMethod onCoordToStrCallback = null)
        {
          return Implementation.GetGaugeStatusString(netName, oldLength, currentLength, Melnotro.Pcb.DataModel.Wrappers.CoordToStringFncMethodWrapper.Create(onCoordToStrCallback));
        }
        /// <summary>
        /// The signal and routed lengths for this net come first, then those of the paired net.
        /// ViewManager_UpdateNetLength and ReportLengths use the same order.
        /// </summary>
        public void TryUpdateGauge(int signalLength, int routedLength, int diffPairSignalLength, int diffPairRoutedLength)
        {
            Implementation.TryUpdateGauge(signalLength, routedLength, diffPairSignalLength, diffPairRoutedLength);
        }
        public void ViewManager_UpdateNetLength(int signalLength, int routedLength, int diffPairSignalLength, int diffPairRoutedLength)
        {
            Implementation.ViewManager_UpdateNetLength(signalLength, routedLength, diffPairSignalLength, diffPairRoutedLength);
        }
        public void ReportLengths(int signalLength, int routedLength, int diffPairSignalLength, int diffPairRoutedLength)
        {
            Implementation.ReportLengths(signalLength, routedLength, diffPairSignalLength, diffPairRoutedLength);
        }
        public bool GetProperty_ProperlyInitialized()
        {
          return Implementation.GetProperty_ProperlyInitialized();
        }
        /// <summary>
        /// The native net is wrapped for the caller, and the setter below unwraps it, sending null
        /// for a null net.
        /// </summary>
        public Net GetProperty_OtherNet()
        {
          return BaseWrapper.GetManagedWrapper<Net>(Implementation.GetProperty_OtherNet());
        }
        public void SetProperty_OtherNet(Net value)
        {
            Implementation.SetProperty_OtherNet(value == null ? null : value.Implementation);
        }
        public string GetProperty_OtherNetName()
        {
          return Implementation.GetProperty_OtherNetName();
        }
        public void SetProperty_OtherNetName(string value)
        {
            Implementation.SetProperty_OtherNetName(value);
        }
        public int GetProperty_SeparatorInd()
        {
          return Implementation.GetProperty_SeparatorInd();
        }
        public void SetProperty_SeparatorInd(int value)
        {
            Implementation.SetProperty_SeparatorInd(value);
        }
        /// <summary>
        /// The container of nets is wrapped from the native return value.
        /// </summary>
        public Container GetNets()
        {
          return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetNets());
        }
        /// <summary>
        /// IsValid is its own native call, separate from the inherited IsAccordionValid and
        /// IsBoundingPolygonValid.
        /// </summary>
        public bool IsValid()
        {
          return Implementation.IsValid();
        }

        /// <summary>
        /// Read-only, because no native setter is called for it.
        /// </summary>
        public bool ProperlyInitialized
        {
            get
            {
                return GetProperty_ProperlyInitialized();
            }
        }

        public Net OtherNet
        {
            get
            {
                return GetProperty_OtherNet();
            }
            set
            {
                SetProperty_OtherNet(value);
            }
        }

        public string OtherNetName
        {
            get
            {
                return GetProperty_OtherNetName();
            }
            set
            {
                SetProperty_OtherNetName(value);
            }
        }

        public int SeparatorInd
        {
            get
            {
                return GetProperty_SeparatorInd();
            }
            set
            {
                SetProperty_SeparatorInd(value);
            }
        }

        /// <summary>
        /// Shadows the base Implementation with the diff-pair interface. The cast throws
        /// InvalidCastException if the stored object does not implement it.
        /// </summary>
        internal new AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation Implementation
        {
            get
            {
                return (AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation)implementation;
            }
        }
    }
}
