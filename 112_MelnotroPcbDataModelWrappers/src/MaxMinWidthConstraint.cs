/*
 * Exposes a width-and-impedance rule as a managed object in which every member forwards to a
 * native implementation made by NativeImplementationFactory. Construction first creates that
 * implementation and then initializes it, either empty or from a data-model primitive. After that,
 * every read and write passes through the Implementation property, which casts the shared
 * implementation field. Per-layer and per-substack widths are reached through six nested indexer
 * interfaces that the class implements on itself, so MaxWidth and its siblings just return this.
 * Whole-rule limits, impedance settings, point queries and substack management are plain
 * properties and methods built on the same forwarding.
 */
using PCBDataModel.Interfaces.Primitive;
using StdTypesEnumerable_intf;
using System;
using BaseImplementation_intf;
using CoreWrapper;
using IRef;
using NativeImplementation;
using NativeImplementationFactory_intf;
using RT_PCB;
using RuleAPI;
using Rule_MaxMinWidth_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// The class implements its own indexer interfaces because C# has no named indexers. A call
    /// such as rule.MaxWidth[layer] = 10 sees this typed as _MaxWidth and ends in
    /// SetProperty_MaxWidth(layer, 10). One object can therefore offer several keyed accessors
    /// without allocating helper objects.
    /// </summary>
    public class MaxMinWidthConstraint : Rule, MaxMinWidthConstraint._MaxWidth, MaxMinWidthConstraint._MinWidth, MaxMinWidthConstraint._FavoredWidth, MaxMinWidthConstraint._MaxWidthAtSubStack, MaxMinWidthConstraint._MinWidthAtSubStack, MaxMinWidthConstraint._PreferredWidthAtSubStack
    {
        /// <summary>
        /// The implementation must exist before InitAfterCreation is called, because Implementation
        /// reads the field that CreateImplementation assigns. If that field were still null, the
        /// cast would yield null and the call would throw NullReferenceException.
        /// </summary>
        public MaxMinWidthConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// This follows the same create-then-initialize order as the parameterless constructor, but
        /// the native side is initialized from the given data-model primitive. What a null
        /// primitive does is decided by InitAfterCreation, not here.
        /// </summary>
        public MaxMinWidthConstraint(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// No implementation is created on this path, so Implementation returns null until
        /// something assigns the field. CreateDefault also builds its instance through this
        /// constructor.
        /// </summary>
        protected MaxMinWidthConstraint(bool dummy1, bool dummy2) : base(false, false)
        {
            // This constructor is needed for derived classes
        }

        /// <summary>
        /// The new modifier hides the inherited static CreateDefault of the same name. The returned
        /// instance comes from the protected constructor, so no native implementation is created or
        /// initialized here.
        /// </summary>
        internal static new MaxMinWidthConstraint CreateDefault()
        {
            return new MaxMinWidthConstraint(false, false);
        }

        #region Properties

        #region Getters

        /// <summary>
        /// Whole-rule getters, each a single native call with nothing cached on the managed side.
        /// They back the MaxLimit, MinLimit and PreferedWidth getters.
        /// </summary>
        private int GetProperty_MaxWidthAbsolute()
        {
            return Implementation.GetProperty_MaxWidthAbsolute();
        }

        private int GetProperty_MinWidthAbsolute()
        {
            return Implementation.GetProperty_MinWidthAbsolute();
        }

        private int GetProperty_FavoredWidthMostFrequent()
        {
            return Implementation.GetProperty_FavoredWidthMostFrequent();
        }
        #endregion

        #region Setters

        /// <summary>
        /// These Propagated setters back the MaxLimit, MinLimit and PreferedWidth setters. The
        /// matching getters read the Absolute and MostFrequent members instead, so writes and reads
        /// reach different native members.
        /// </summary>
        private void SetProperty_MaxWidthPropagated(int aValue)
        {
            Implementation.SetProperty_MaxWidthPropagated(aValue);
        }

        private void SetProperty_MinWidthPropagated(int aValue)
        {
            Implementation.SetProperty_MinWidthPropagated(aValue);
        }

        private void SetProperty_FavoredWidthPropagated(int aValue)
        {
            Implementation.SetProperty_FavoredWidthPropagated(aValue);
        }
        #endregion

        #endregion

        #region Methods

        #region DGN_Parameters
        /// <summary>
        /// Per-layer getters behind the _MaxWidth, _MinWidth and _FavoredWidth indexers. The layer
        /// wrapper is passed to the native side unchanged.
        /// </summary>
        private int GetProperty_MaxWidth(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_MaxWidth(l);
        }
        private int GetProperty_MinWidth(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_MinWidth(l);
        }
        private int GetProperty_FavoredWidth(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_FavoredWidth(l);
        }

        /// <summary>
        /// Per-layer setters behind the same three indexers. The layer and the int width go
        /// straight to the native call, and no range check is done here.
        /// </summary>
        private void SetProperty_MaxWidth(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_MaxWidth(l, aValue);
        }

        private void SetProperty_MinWidth(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_MinWidth(l, aValue);
        }
        private void SetProperty_FavoredWidth(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_FavoredWidth(l, aValue);
        }
        /// <summary>
        /// Impedance setters that back the ImpedanceDriven, FavoredImpedance, MaxImpedance,
        /// MinImpedance and ImpedanceProfileId properties. Each one writes through to the native
        /// side without validation.
        /// </summary>
        private void SetProperty_ImpedanceDriven(bool aValue)
        {
            Implementation.SetProperty_ImpedanceDriven(aValue);
        }
        private void SetProperty_FavoredImpedance(double aValue)
        {
            Implementation.SetProperty_FavoredImpedance(aValue);
        }

        private void SetProperty_MaxImpedance(double aValue)
        {
            Implementation.SetProperty_MaxImpedance(aValue);
        }

        private void SetProperty_MinImpedance(double aValue)
        {
            Implementation.SetProperty_MinImpedance(aValue);
        }

        private void SetProperty_ImpedanceProfileId(string aValue)
        {
            Implementation.SetProperty_ImpedanceProfileId(aValue);
        }

        /// <summary>
        /// This is the one getter in this region that turns its native result into a managed
        /// object, using BaseWrapper.GetManagedWrapper with LayerToCoordWrapper. It backs the
        /// read-only FavoredWidths property.
        /// </summary>
        private LayerToCoordWrapper GetProperty_FavoredWidths()
        {
            return BaseWrapper.GetManagedWrapper<LayerToCoordWrapper>(Implementation.GetProperty_FavoredWidths());
        }

        /// <summary>
        /// Substack getters take a layer plus a substack id string. They back the two-key indexers,
        /// for example MaxWidthAtSubStack[l, id].
        /// </summary>
        private int GetProperty_MaxWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return Implementation.GetProperty_MaxWidthAtSubStack(l, lSID);
        }

        private int GetProperty_MinWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return Implementation.GetProperty_MinWidthAtSubStack(l, lSID);
        }

        private int GetProperty_PreferredWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return Implementation.GetProperty_PreferredWidthAtSubStack(l, lSID);
        }

        /// <summary>
        /// Substack setters behind the same two-key indexers. The id string is passed as given, so
        /// whether it names an existing substack is left to the native side; ContainsSubstack can
        /// check it first.
        /// </summary>
        private void SetProperty_MaxWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            Implementation.SetProperty_MaxWidthAtSubStack(l, lSID, aValue);
        }

        private void SetProperty_MinWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            Implementation.SetProperty_MinWidthAtSubStack(l, lSID, aValue);
        }

        private void SetProperty_PreferredWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            Implementation.SetProperty_PreferredWidthAtSubStack(l, lSID, aValue);
        }

        /// <summary>
        /// Remaining scalar getters for the impedance settings and the CheckConnectedCopper flag.
        /// Each returns the native value directly.
        /// </summary>
        private bool GetProperty_ImpedanceDriven()
        {
            return Implementation.GetProperty_ImpedanceDriven();
        }
        private bool GetProperty_CheckConnectedCopper()
        {
            return Implementation.GetProperty_CheckConnectedCopper();
        }

        private double GetProperty_FavoredImpedance()
        {
            return Implementation.GetProperty_FavoredImpedance();
        }

        private string GetProperty_ImpedanceProfileId()
        {
            return Implementation.GetProperty_ImpedanceProfileId();
        }

        private double GetProperty_MaxImpedance()
        {
            return Implementation.GetProperty_MaxImpedance();
        }

        private double GetProperty_MinImpedance()
        {
            return Implementation.GetProperty_MinImpedance();
        }
        private void SetProperty_CheckConnectedCopper(bool aValue)
        {
            Implementation.SetProperty_CheckConnectedCopper(aValue);
        }

        #endregion

        /// <summary>
        /// Asks the factory for a new native implementation, passing IntPtr.Zero as its handle
        /// argument. It stores the result in the inherited implementation field that Implementation
        /// casts, hands this wrapper to it through SetManagedWrapper, and returns the same object.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            IMaxMinWidthConstraintImplementation implementation = NativeImplementationFactory.Instance.CreateMaxMinWidthConstraintImplementation(IntPtr.Zero);
            this.implementation = implementation;
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The layer and the x and y coordinates are passed unchanged, and the int width comes back
        /// from the native side. The Min and Preferred variants below work the same way.
        /// </summary>
        public int GetMaxWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return Implementation.GetMaxWidthAtLayerPoint(l, x, y);
        }

        public int GetMinWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return Implementation.GetMinWidthAtLayerPoint(l, x, y);
        }

        public int GetPreferredWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return Implementation.GetPreferredWidthAtLayerPoint(l, x, y);
        }

        /// <summary>
        /// Substack ids come back as the native wide-string enumerable, with no conversion on the
        /// managed side.
        /// </summary>
        public IWideStringEnumerable GetSubStackIds()
        {
            return Implementation.GetSubStackIds();
        }

        /// <summary>
        /// The native layer stack is turned into a managed LayerStack through
        /// BaseWrapper.GetManagedWrapper.
        /// </summary>
        public LayerStack GetSubStackById(string aSubstackId)
        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetSubStackById(aSubstackId));
        }

        public bool ContainsSubstack(string aSubstackId)
        {
            return Implementation.ContainsSubstack(aSubstackId);
        }

        /// <summary>
        /// Removes the rule data held for that substack id on the native side.
        /// </summary>
        public void DeleteSubStackData(string aSubstackId)
        {
            Implementation.DeleteSubStackData(aSubstackId);
        }

        /// <summary>
        /// Reports whether the given layer has a value defined under the given substack id.
        /// </summary>
        public bool IsLayerDefined(TV7_LayerWrapper l, string lSID)
        {
            return Implementation.IsLayerDefined(l, lSID);
        }

        /// <summary>
        /// Each IsUniform method returns the native bool and passes width through as an out
        /// parameter. The out value is whatever the native call assigns, including when the result
        /// is false.
        /// </summary>
        public bool IsUniformMaxWidth(string lSID, out int width)
        {
            return Implementation.IsUniformMaxWidth(lSID, out width);
        }

        public bool IsUniformMinWidth(string lSID, out int width)
        {
            return Implementation.IsUniformMinWidth(lSID, out width);
        }

        public bool IsUniformPreferredWidth(string lSID, out int width)
        {
            return Implementation.IsUniformPreferredWidth(lSID, out width);
        }

        /// <summary>
        /// These setters apply one width to the whole substack given by lSID in a single native
        /// call, as counterparts of the IsUniform checks.
        /// </summary>
        public void SetUniformMaxWidth(string lSID, int width)
        {
            Implementation.SetUniformMaxWidth(lSID, width);
        }

        public void SetUniformMinWidth(string lSID, int width)
        {
            Implementation.SetUniformMinWidth(lSID, width);
        }

        public void SetUniformPreferredWidth(string lSID, int width)
        {
            Implementation.SetUniformPreferredWidth(lSID, width);
        }

        /// <summary>
        /// The native profile is turned into a managed ImpedanceProfile through
        /// BaseWrapper.GetManagedWrapper.
        /// </summary>
        public ImpedanceProfile GetImpedanceProfile()
        {
            return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(Implementation.GetImpedanceProfile());
        }

        /// <summary>
        /// Looks up a profile by impedance value and wraps the native result the same way as
        /// GetImpedanceProfile.
        /// </summary>
        public ImpedanceProfile FindImpedanceProfileForRule(double aImpedance)
        {
            return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(Implementation.FindImpedanceProfileForRule(aImpedance));
        }

        public bool IsValid()
        {
            return Implementation.IsValid();
        }

        /// <summary>
        /// aUpdateMinMaxValues defaults to false, so a bare Invalidate() passes false to the native
        /// side.
        /// </summary>
        public void Invalidate(bool aUpdateMinMaxValues = false)
        {
            Implementation.Invalidate(aUpdateMinMaxValues);
        }
        #endregion

        #region Indexers

        /// <summary>
        /// Returns this typed as _MaxWidth rather than a new object, so every access is
        /// allocation-free. Indexing the result dispatches to the explicit implementation below.
        /// </summary>
        public MaxMinWidthConstraint._MaxWidth MaxWidth
        {
            get
            {
                return this;
            }
        }

        #region _MaxWidth interface methods

        /// <summary>
        /// Because this indexer is an explicit interface member, it is reachable only through a
        /// _MaxWidth reference such as the MaxWidth property.
        /// </summary>
        int MaxMinWidthConstraint._MaxWidth.this[TV7_LayerWrapper l]
        {
            get
            {
                return GetProperty_MaxWidth(l);
            }
            set
            {
                SetProperty_MaxWidth(l, value);
            }
        }
        #endregion

        /// <summary>
        /// Same pattern as MaxWidth: rule.MinWidth[layer] reads GetProperty_MinWidth(layer).
        /// </summary>
        public MaxMinWidthConstraint._MinWidth MinWidth
        {
            get
            {
                return this;
            }
        }

        #region _MinWidth interface methods

        int MaxMinWidthConstraint._MinWidth.this[TV7_LayerWrapper l]
        {
            get
            {
                return GetProperty_MinWidth(l);
            }
            set
            {
                SetProperty_MinWidth(l, value);
            }
        }
        #endregion

        /// <summary>
        /// Same pattern again, routing to the per-layer favored width.
        /// </summary>
        public MaxMinWidthConstraint._FavoredWidth FavoredWidth
        {
            get
            {
                return this;
            }
        }

        #region _FavoredWidth interface methods

        int MaxMinWidthConstraint._FavoredWidth.this[TV7_LayerWrapper l]
        {
            get
            {
                return GetProperty_FavoredWidth(l);
            }
            set
            {
                SetProperty_FavoredWidth(l, value);
            }
        }
        #endregion

        /// <summary>
        /// This is the two-key path. For example, rule.MaxWidthAtSubStack[layer, id] = 8 ends in
        /// Implementation.SetProperty_MaxWidthAtSubStack(layer, id, 8).
        /// </summary>
        public MaxMinWidthConstraint._MaxWidthAtSubStack MaxWidthAtSubStack
        {
            get
            {
                return this;
            }
        }

        #region _MaxWidthAtSubStack interface methods

        int MaxMinWidthConstraint._MaxWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get
            {
                return GetProperty_MaxWidthAtSubStack(l, lSID);
            }
            set
            {
                SetProperty_MaxWidthAtSubStack(l, lSID, value);
            }
        }
        #endregion

        /// <summary>
        /// Same two-key pattern for the per-substack minimum width.
        /// </summary>
        public MaxMinWidthConstraint._MinWidthAtSubStack MinWidthAtSubStack
        {
            get
            {
                return this;
            }
        }

        #region _MinWidthAtSubStack interface methods

        int MaxMinWidthConstraint._MinWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get
            {
                return GetProperty_MinWidthAtSubStack(l, lSID);
            }
            set
            {
                SetProperty_MinWidthAtSubStack(l, lSID, value);
            }
        }
        #endregion

        /// <summary>
        /// Same two-key pattern for the per-substack preferred width.
        /// </summary>
        public MaxMinWidthConstraint._PreferredWidthAtSubStack PreferredWidthAtSubStack
        {
            get
            {
                return this;
            }
        }

        #region _PreferredWidthAtSubStack interface methods

        int MaxMinWidthConstraint._PreferredWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get
            {
                return GetProperty_PreferredWidthAtSubStack(l, lSID);
            }
            set
            {
                SetProperty_PreferredWidthAtSubStack(l, lSID, value);
            }
        }
        #endregion
        #endregion

        #region Properties
        public bool ImpedanceDriven
        {
            get
            {
                return GetProperty_ImpedanceDriven();
            }
            set
            {
                SetProperty_ImpedanceDriven(value);
            }
        }

        /// <summary>
        /// The getter reads MaxWidthAbsolute, but the setter writes MaxWidthPropagated, so get and
        /// set reach different native members.
        /// </summary>
        public int MaxLimit
        {
            get
            {
                return GetProperty_MaxWidthAbsolute();
            }
            set
            {
                SetProperty_MaxWidthPropagated(value);
            }
        }

        /// <summary>
        /// The getter reads MinWidthAbsolute, and the setter writes MinWidthPropagated.
        /// </summary>
        public int MinLimit
        {
            get
            {
                return GetProperty_MinWidthAbsolute();
            }
            set
            {
                SetProperty_MinWidthPropagated(value);
            }
        }

        /// <summary>
        /// The getter reads FavoredWidthMostFrequent, and the setter writes FavoredWidthPropagated.
        /// </summary>
        public int PreferedWidth
        {
            get
            {
                return GetProperty_FavoredWidthMostFrequent();
            }
            set
            {
                SetProperty_FavoredWidthPropagated(value);
            }
        }

        public double MinImpedance
        {
            get
            {
                return GetProperty_MinImpedance();
            }
            set
            {
                SetProperty_MinImpedance(value);
            }
        }

        public double FavoredImpedance
        {
            get
            {
                return GetProperty_FavoredImpedance();
            }
            set
            {
                SetProperty_FavoredImpedance(value);
            }
        }

        public double MaxImpedance
        {
            get
            {
                return GetProperty_MaxImpedance();
            }
            set
            {
                SetProperty_MaxImpedance(value);
            }
        }

        /// <summary>
        /// This property is read-only, and each read wraps the native map again through
        /// GetProperty_FavoredWidths.
        /// </summary>
        public LayerToCoordWrapper FavoredWidths
        {
            get 
            {
                return GetProperty_FavoredWidths();
            }
        }

        public string ImpedanceProfileId
        {
            get
            {
                return GetProperty_ImpedanceProfileId();
            }
            set
            {
                SetProperty_ImpedanceProfileId(value);
            }
        }

        public bool CheckConnectedCopper
        {
            get
            {
                return GetProperty_CheckConnectedCopper();
            }
            set
            {
                SetProperty_CheckConnectedCopper(value);
            }
        }
        #endregion

        /// <summary>
        /// Casts the shared implementation field on every access. A null field yields null, and a
        /// field of another implementation type throws InvalidCastException.
        /// </summary>
        internal IMaxMinWidthConstraintImplementation Implementation
        {
            get
            {
                return (IMaxMinWidthConstraintImplementation)implementation;
            }
        }

        #region Indexer interfaces

        /// <summary>
        /// Each nested interface declares only an indexer. The class implements all six explicitly,
        /// and the public properties hand out this typed as one of them.
        /// </summary>
        public interface _FavoredWidth
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }

        public interface _MaxWidth
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }

        public interface _MaxWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { get; set; }
        }

        public interface _MinWidth
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }

        public interface _MinWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { get; set; }
        }

        public interface _PreferredWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { get; set; }
        }
        #endregion
    }
}
