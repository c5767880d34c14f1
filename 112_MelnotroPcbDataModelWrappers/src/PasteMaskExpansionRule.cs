/*
 * Wraps a paste-mask expansion rule with six settings: an integer Expansion, a double Percent, and
 * the flags UsePaste, UsePercent, THPadUseTopPaste and THPadUseBottomPaste. Every public property
 * forwards through a private GetState_/SetState_ method to the implementation object, so the
 * wrapper stores nothing and each read reflects what the implementation holds. The public
 * constructors build that implementation through NativeImplementationFactory and initialise it
 * with defaults or from a data-model primitive. CreateDefault instead uses the protected
 * constructor, which does neither.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PasteMaskExpansionRule : Melnotro.Pcb.DataModel.Wrappers.Rule
    {
        public PasteMaskExpansionRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            // Creation must run before this line, because Implementation only casts the
            // implementation field that CreateImplementation assigns.
            this.Implementation.InitAfterCreation();
        }

        public PasteMaskExpansionRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected PasteMaskExpansionRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new Melnotro.Pcb.DataModel.Wrappers.PasteMaskExpansionRule CreateDefault()
        {
            return new Melnotro.Pcb.DataModel.Wrappers.PasteMaskExpansionRule(false, false);
        }

        bool GetState_UsePaste()
        {
            return this.Implementation.GetState_UsePaste();
        }

        void SetState_UsePaste(bool aValue)
        {
            this.Implementation.SetState_UsePaste(aValue);
        }

        void SetState_Expansion(int aValue)
        {
            this.Implementation.SetState_Expansion(aValue);
        }

        bool GetState_UsePercent()
        {
            return this.Implementation.GetState_UsePercent();
        }

        void SetState_UsePercent(bool aValue)
        {
            this.Implementation.SetState_UsePercent(aValue);
        }

        double GetState_Percent()
        {
            return this.Implementation.GetState_Percent();
        }

        void SetState_Percent(double aValue)
        {
            this.Implementation.SetState_Percent(aValue);
        }

        void SetState_THPadUseTopPaste(bool aValue)
        {
            this.Implementation.SetState_THPadUseTopPaste(aValue);
        }

        void SetState_THPadUseBottomPaste(bool aValue)
        {
            this.Implementation.SetState_THPadUseBottomPaste(aValue);
        }

        int GetState_Expansion()
        {
            return this.Implementation.GetState_Expansion();
        }

        bool GetState_THPadUseBottomPaste()
        {
            return this.Implementation.GetState_THPadUseBottomPaste();
        }

        bool GetState_THPadUseTopPaste()
        {
            return this.Implementation.GetState_THPadUseTopPaste();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = Melnotro.Pcb.DataModel.NativeImplementationFactory.Instance.CreatePasteMaskExpansionRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The wrapper itself does not link Expansion, Percent and UsePercent, and it checks none
        /// of their ranges. Each setter passes one value on, so switching between a fixed and a
        /// percentage expansion may take more than one assignment.
        /// </summary>
        public int Expansion
        {
            get { return GetState_Expansion(); }
            set { SetState_Expansion(value); }
        }

        public bool UsePaste
        {
            get { return GetState_UsePaste(); }
            set { SetState_UsePaste(value); }
        }

        public bool UsePercent
        {
            get { return GetState_UsePercent(); }
            set { SetState_UsePercent(value); }
        }

        public double Percent
        {
            get { return GetState_Percent(); }
            set { SetState_Percent(value); }
        }

        /// <summary>
        /// THPadUseTopPaste and THPadUseBottomPaste are two separate flags, each with its own
        /// getter and setter, so the top and bottom sides are switched independently.
        /// </summary>
        public bool THPadUseTopPaste
        {
            get { return GetState_THPadUseTopPaste(); }
            set { SetState_THPadUseTopPaste(value); }
        }

        public bool THPadUseBottomPaste
        {
            get { return GetState_THPadUseBottomPaste(); }
            set { SetState_THPadUseBottomPaste(value); }
        }

        /// <summary>
        /// The cast runs on every property access; if the implementation field holds an object
        /// without this interface, it throws InvalidCastException.
        /// </summary>
        internal Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation Implementation
        {
            get { return (Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation)(this.implementation); }
        }
    }
}
