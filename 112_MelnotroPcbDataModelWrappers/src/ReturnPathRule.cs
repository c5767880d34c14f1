/*
 * Wraps a return-path rule with seven settings: ImpedanceProfileId, ReferenceNet,
 * ReferenceNetKind, GapLimit, UseAntiPads, and MaxStitchViaDistance with its enable flag. Each
 * public property forwards through a private GetProperty_/SetProperty_ method to the
 * implementation object, so the wrapper keeps no values. Four public methods ask the
 * implementation whether the rule as a whole, or a proposed gap, length or stitch-via distance, is
 * valid. The setters do not call these checks, so a caller wanting validation calls the matching
 * Is...Valid method before assigning.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ReturnPathRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public ReturnPathRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public ReturnPathRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected ReturnPathRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.ReturnPathRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.ReturnPathRule(false, false);
        }

        /// <summary>
        /// String results pass through as the implementation returns them; the wrapper adds no null
        /// or empty handling.
        /// </summary>
        string GetProperty_ImpedanceProfileId()
        {
            return this.Implementation.GetProperty_ImpedanceProfileId();
        }

        int GetProperty_MaxStitchViaDistance()
        {
            return this.Implementation.GetProperty_MaxStitchViaDistance();
        }

        bool GetProperty_MaxStitchViaDistanceEnabled()
        {
            return this.Implementation.GetProperty_MaxStitchViaDistanceEnabled();
        }

        int GetProperty_PropertyGapLimit()
        {
            return this.Implementation.GetProperty_PropertyGapLimit();
        }

        bool GetProperty_UseAntiPads()
        {
            return this.Implementation.GetProperty_UseAntiPads();
        }

        void SetProperty_ImpedanceProfileId(string aValue)
        {
            this.Implementation.SetProperty_ImpedanceProfileId(aValue);
        }

        void SetProperty_MaxStitchViaDistance(int aValue)
        {
            this.Implementation.SetProperty_MaxStitchViaDistance(aValue);
        }

        void SetProperty_MaxStitchViaDistanceEnabled(bool aValue)
        {
            this.Implementation.SetProperty_MaxStitchViaDistanceEnabled(aValue);
        }

        void SetProperty_PropertyGapLimit(int aValue)
        {
            this.Implementation.SetProperty_PropertyGapLimit(aValue);
        }

        void SetProperty_UseAntiPads(bool aValue)
        {
            this.Implementation.SetProperty_UseAntiPads(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // SetManagedWrapper hands this wrapper to the new implementation before the base class
            // receives it, and the factory is given IntPtr.Zero.
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateReturnPathRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// IsValid takes no argument, so it judges the rule's current state as held by the
        /// implementation, not a proposed value.
        /// </summary>
        public bool IsValid()
        {
            return this.Implementation.IsValid();
        }

        public bool IsGapValueValid(int aValue)
        {
            return this.Implementation.IsGapValueValid(aValue);
        }

        /// <summary>
        /// IsLengthValueValid has no matching property in this wrapper; it only reports on the
        /// integer passed in.
        /// </summary>
        public bool IsLengthValueValid(int aValue)
        {
            return this.Implementation.IsLengthValueValid(aValue);
        }

        public bool IsMaxStitchViaDistanceValueValid(int aValue)
        {
            return this.Implementation.IsMaxStitchViaDistanceValueValid(aValue);
        }

        string GetProperty_ReferenceNet()
        {
            return this.Implementation.GetProperty_ReferenceNet();
        }

        void SetProperty_ReferenceNet(string aValue)
        {
            this.Implementation.SetProperty_ReferenceNet(aValue);
        }

        RT_PCB.TReferenceNetKind GetProperty_ReferenceNetKind()
        {
            return this.Implementation.GetProperty_ReferenceNetKind();
        }

        void SetProperty_ReferenceNetKind(RT_PCB.TReferenceNetKind aValue)
        {
            this.Implementation.SetProperty_ReferenceNetKind(aValue);
        }

        public string ImpedanceProfileId
        {
            get { return GetProperty_ImpedanceProfileId(); }
            set { SetProperty_ImpedanceProfileId(value); }
        }

        /// <summary>
        /// The public name GapLimit maps to the accessors named PropertyGapLimit; both reach the
        /// same implementation setting.
        /// </summary>
        public int GapLimit
        {
            get { return GetProperty_PropertyGapLimit(); }
            set { SetProperty_PropertyGapLimit(value); }
        }

        public bool UseAntiPads
        {
            get { return GetProperty_UseAntiPads(); }
            set { SetProperty_UseAntiPads(value); }
        }

        /// <summary>
        /// The wrapper does not tie this flag to MaxStitchViaDistance: setting one leaves the other
        /// as the implementation holds it.
        /// </summary>
        public bool MaxStitchViaDistanceEnabled
        {
            get { return GetProperty_MaxStitchViaDistanceEnabled(); }
            set { SetProperty_MaxStitchViaDistanceEnabled(value); }
        }

        public int MaxStitchViaDistance
        {
            get { return GetProperty_MaxStitchViaDistance(); }
            set { SetProperty_MaxStitchViaDistance(value); }
        }

        /// <summary>
        /// ReferenceNetKind and ReferenceNet are two separate settings; the wrapper does not check
        /// that the net name suits the kind.
        /// </summary>
        public RT_PCB.TReferenceNetKind ReferenceNetKind
        {
            get { return GetProperty_ReferenceNetKind(); }
            set { SetProperty_ReferenceNetKind(value); }
        }

        public string ReferenceNet
        {
            get { return GetProperty_ReferenceNet(); }
            set { SetProperty_ReferenceNet(value); }
        }

        internal Rule_ReturnPath_intf.IReturnPathRuleImplementation Implementation
        {
            get { return (Rule_ReturnPath_intf.IReturnPathRuleImplementation)(this.implementation); }
        }
    }
}
