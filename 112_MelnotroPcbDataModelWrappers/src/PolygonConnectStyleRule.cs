/*
 * Wraps a polygon connect-style rule whose settings are kept per primitive type, a
 * TPolygonConnectPrimitiveType value. Whole parameter sets are read and written through an indexer
 * on the nested _PolygonConnectParams interface, which the class implements explicitly and exposes
 * by returning itself from PolygonConnectParams. Single fields are changed through the Set...
 * methods, each taking the primitive type and one value. Every call forwards to the implementation
 * object made by NativeImplementationFactory in CreateImplementation, and the wrapper holds no
 * copy of any setting. EditPolygonConnectStyle is a separate flag with a plain getter and setter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using PolygonConnectStyleParams;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Implementing _PolygonConnectParams here lets the rule act as its own indexer object, so no
    /// helper object is allocated.
    /// </summary>
    public class PolygonConnectStyleRule : Melnotro.Pcb.DataModel.Wrappers.Rule, PolygonConnectStyleRule._PolygonConnectParams
    {
        public PolygonConnectStyleRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public PolygonConnectStyleRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected PolygonConnectStyleRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.PolygonConnectStyleRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.PolygonConnectStyleRule(false, false);
        }

        bool GetState_EditPolygonConnectStyle()
        {
            return this.Implementation.GetState_EditPolygonConnectStyle();
        }

        PolygonConnectStyleParams.TPolygonConnectParams GetState_PolygonConnectParams(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType)
        {
            return this.Implementation.GetState_PolygonConnectParams(aPrimitiveType);
        }

        void SetState_PolygonConnectParams(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, PolygonConnectStyleParams.TPolygonConnectParams aValue)
        {
            this.Implementation.SetState_PolygonConnectParams(aPrimitiveType, aValue);
        }

        void SetState_EditPolygonConnectStyle(bool aValue)
        {
            this.Implementation.SetState_EditPolygonConnectStyle(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreatePolygonConnectStyleRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The implementation decides whether pad and via settings match; the wrapper compares no
        /// entries itself.
        /// </summary>
        public bool SamePadAndViaParams()
        {
            return this.Implementation.SamePadAndViaParams();
        }

        /// <summary>
        /// Each per-field setter below changes one setting for one primitive type and passes the
        /// value on unchecked. To replace every setting for a type at once, assign through the
        /// indexer, as in rule.PolygonConnectParams[aPrimitiveType] = someParams.
        /// </summary>
        public void SetConnectStyle(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, RT_PCB.TPlaneConnectStyle aValue)
        {
            this.Implementation.SetConnectStyle(aPrimitiveType, aValue);
        }

        public void SetReliefConductorWidth(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefConductorWidth(aPrimitiveType, aValue);
        }

        public void SetReliefEntries(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetReliefEntries(aPrimitiveType, aValue);
        }

        public void SetPolygonReliefAngle(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, RT_PCB.TPolygonReliefAngle aValue)
        {
            this.Implementation.SetPolygonReliefAngle(aPrimitiveType, aValue);
        }

        public void SetAirGapWidth(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetAirGapWidth(aPrimitiveType, aValue);
        }

        public void SetEnableMinDistance(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, bool aValue)
        {
            this.Implementation.SetEnableMinDistance(aPrimitiveType, aValue);
        }

        public void SetMinDistance(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, int aValue)
        {
            this.Implementation.SetMinDistance(aPrimitiveType, aValue);
        }

        public void SetConductorByPadEdge(RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType, bool aValue)
        {
            this.Implementation.SetConductorByPadEdge(aPrimitiveType, aValue);
        }

        /// <summary>
        /// Returns the implementation's answer; the wrapper runs no loop over primitive types
        /// itself.
        /// </summary>
        public int GetLargestAirGapWidth()
        {
            return this.Implementation.GetLargestAirGapWidth();
        }

        /// <summary>
        /// Returns this same rule typed as _PolygonConnectParams, not a snapshot, so reads through
        /// it always reach the live implementation.
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.PolygonConnectStyleRule._PolygonConnectParams PolygonConnectParams
        {
            get { return this; }
        }

        /// <summary>
        /// Because this is an explicit implementation, the indexer cannot be used on a
        /// PolygonConnectStyleRule variable directly, only through the interface that
        /// PolygonConnectParams supplies. Get and set forward to GetState_ and
        /// SetState_PolygonConnectParams with the same primitive type.
        /// </summary>
        PolygonConnectStyleParams.TPolygonConnectParams PolygonConnectStyleRule._PolygonConnectParams.this[RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType]
        {
            get { return GetState_PolygonConnectParams(aPrimitiveType); }
            set { SetState_PolygonConnectParams(aPrimitiveType, value); }
        }

        public bool EditPolygonConnectStyle
        {
            get { return GetState_EditPolygonConnectStyle(); }
            set { SetState_EditPolygonConnectStyle(value); }
        }

        internal Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation Implementation
        {
            get { return (Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation)(this.implementation); }
        }

        /// <summary>
        /// A nested interface that gives the rule an indexer keyed by primitive type; the enclosing
        /// class implements it on itself.
        /// </summary>
        public interface _PolygonConnectParams
        {
            PolygonConnectStyleParams.TPolygonConnectParams this[RT_PCB.TPolygonConnectPrimitiveType aPrimitiveType]{ get; set; }
        }
    }
}
