/*
 * Wraps a rule implementation that exposes no settings of its own in this class; it adds only the
 * creation path shared with the other rule wrappers. Both public constructors create the
 * implementation through NativeImplementationFactory and then call InitAfterCreation, either with
 * no argument or with a data-model primitive to initialise from. CreateDefault uses the protected
 * constructor, which does neither.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class NetsToIgnoreRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public NetsToIgnoreRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        public NetsToIgnoreRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            // Creation must come first, because InitAfterCreation is reached through
            // Implementation, which only casts the field that CreateImplementation assigns.
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected NetsToIgnoreRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.NetsToIgnoreRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.NetsToIgnoreRule(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreateNetsToIgnoreRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Casts the base implementation field to the NetsToIgnore interface on every access; an
        /// object of another type makes this throw InvalidCastException.
        /// </summary>
        internal Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation Implementation
        {
            get { return (Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation)(this.implementation); }
        }
    }
}
