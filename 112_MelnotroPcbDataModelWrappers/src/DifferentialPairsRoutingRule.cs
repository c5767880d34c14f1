/*
 * Exposes a native differential-pair routing rule implementation to managed code as a Rule
 * subclass. Its members forward to the object in the inherited implementation field, reached
 * through the Implementation cast, and native objects that come back are turned into managed
 * wrappers with BaseWrapper.GetManagedWrapper. The constructors create the implementation through
 * NativeImplementationFactory and then initialise it, either empty or from a data-model primitive,
 * so the creation step has to come before anything reads Implementation. Per-layer and
 * per-substack gap and width values are reached through indexers on nested interfaces that the
 * class implements explicitly, and the matching properties return the rule itself cast to each
 * interface. Whole-rule values such as the gap and width limits, the impedance settings and the
 * layer-stack filter are plain properties built on private getter and setter pairs.
 */
using System;

using Rule_DifferentialPairs_intf;

using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// The twelve nested indexer interfaces are listed as bases so that each can be implemented
    /// explicitly. C# allows only one indexer per parameter signature on a class, and here six
    /// indexers share (TV7_LayerWrapper) while the other six share (TV7_LayerWrapper, string).
    /// </summary>
    public class DifferentialPairsRoutingRule : Rule, DifferentialPairsRoutingRule._MaxGap, DifferentialPairsRoutingRule._MinGap, DifferentialPairsRoutingRule._PreferedGap, DifferentialPairsRoutingRule._MaxWidth, DifferentialPairsRoutingRule._MinWidth, DifferentialPairsRoutingRule._PreferedWidth, DifferentialPairsRoutingRule._MaxGapAtSubStack, DifferentialPairsRoutingRule._MinGapAtSubStack, DifferentialPairsRoutingRule._PreferredGapAtSubStack, DifferentialPairsRoutingRule._MaxWidthAtSubStack, DifferentialPairsRoutingRule._MinWidthAtSubStack, DifferentialPairsRoutingRule._PreferredWidthAtSubStack
    {
        /// <summary>
        /// InvokeCreateImplementation must run first. InitAfterCreation is reached through
        /// Implementation, which casts the implementation field that CreateImplementation assigns,
        /// so swapping the two lines would read that field before it is set.
        /// </summary>
        public DifferentialPairsRoutingRule() : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Uses the same creation order as the parameterless constructor, but the data-model
        /// primitive is handed to InitAfterCreation instead of initialising with no arguments.
        /// </summary>
        public DifferentialPairsRoutingRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Neither creates nor initialises an implementation, and the two bool parameters are never
        /// read; they only tell this overload apart. Members that go through Implementation on such
        /// an instance depend on other code assigning the implementation field first.
        /// </summary>
        protected DifferentialPairsRoutingRule(bool dummy1, bool dummy2) : base(false, false) { }

        /// <summary>
        /// Builds an instance inside the assembly through the non-creating constructor above, so
        /// the result starts without an implementation of its own.
        /// </summary>
        internal static DifferentialPairsRoutingRule CreateDefault()
        {
            return new DifferentialPairsRoutingRule(false, false);
        }

        /// <summary>
        /// Each private GetProperty_/SetProperty_ method passes its arguments straight to the
        /// same-named call on Implementation, and the public properties and explicit indexers
        /// further down are built on them. The layer argument is forwarded as given, with no null
        /// check here.
        /// </summary>
        private int GetProperty_MaxGap(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_MaxGap(l);
        }
        
        private int GetProperty_MinGap(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_MinGap(l);
        }
        
        private int GetProperty_PreferedGap(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_PreferedGap(l);
        }
        
        private void SetProperty_MaxGap(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_MaxGap(l, aValue);
        }
        
        private void SetProperty_MinGap(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_MinGap(l, aValue);
        }
        
        private void SetProperty_PreferedGap(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_PreferedGap(l, aValue);
        }
        
        private int GetProperty_MaxWidth(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_MaxWidth(l);
        }
        
        private int GetProperty_MinWidth(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_MinWidth(l);
        }
        
        private int GetProperty_PreferedWidth(TV7_LayerWrapper l)
        {
            return this.Implementation.GetProperty_PreferedWidth(l);
        }
        
        private void SetProperty_MaxWidth(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_MaxWidth(l, aValue);
        }
        
        private void SetProperty_MinWidth(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_MinWidth(l, aValue);
        }
        
        private void SetProperty_PreferedWidth(TV7_LayerWrapper l, int aValue)
        {
            this.Implementation.SetProperty_PreferedWidth(l, aValue);
        }

        /// <summary>
        /// The whole-rule gap getters read an absolute or most-frequent value, while the setters
        /// use a propagated form. The MaxLimit, MinLimit and MostFrequentGap properties pair these
        /// up.
        /// </summary>
        private int GetProperty_MaxGapAbsolute()
        {
            return this.Implementation.GetProperty_MaxGapAbsolute();
        }
        
        private int GetProperty_MinGapAbsolute()
        {
            return this.Implementation.GetProperty_MinGapAbsolute();
        }
        
        private int GetProperty_PreferedGapMostFrequent()
        {
            return this.Implementation.GetProperty_PreferedGapMostFrequent();
        }
        
        private void SetProperty_MaxGapPropagated(int aValue)
        {
            this.Implementation.SetProperty_MaxGapPropagated(aValue);
        }
        
        private void SetProperty_MinGapPropagated(int aValue)
        {
            this.Implementation.SetProperty_MinGapPropagated(aValue);
        }
        
        private void SetProperty_PreferedGapPropagated(int aValue)
        {
            this.Implementation.SetProperty_PreferedGapPropagated(aValue);
        }
        
        /// <summary>
        /// These are the width counterparts of the gap accessors above, and they back
        /// MaxWidthLimit, MinWidthLimit and MostFrequentWidth.
        /// </summary>
        private int GetProperty_MaxWidthAbsolute()
        {
            return this.Implementation.GetProperty_MaxWidthAbsolute();
        }
        
        private int GetProperty_MinWidthAbsolute()
        {
            return this.Implementation.GetProperty_MinWidthAbsolute();
        }
        
        private int GetProperty_PreferedWidthMostFrequent()
        {
            return this.Implementation.GetProperty_PreferedWidthMostFrequent();
        }
        
        private void SetProperty_MaxWidthPropagated(int aValue)
        {
            this.Implementation.SetProperty_MaxWidthPropagated(aValue);
        }
        
        private void SetProperty_MinWidthPropagated(int aValue)
        {
            this.Implementation.SetProperty_MinWidthPropagated(aValue);
        }
        
        private void SetProperty_PreferedWidthPropagated(int aValue)
        {
            this.Implementation.SetProperty_PreferedWidthPropagated(aValue);
        }

        /// <summary>
        /// The getters for these impedance setters come later, next to the filter and
        /// uncoupled-length accessors, and each getter and setter pair backs one public property.
        /// </summary>
        private void SetProperty_ImpedanceDriven(bool aValue)
        {
            this.Implementation.SetProperty_ImpedanceDriven(aValue);
        }
        
        private void SetProperty_FavoredImpedance(double aValue)
        {
            this.Implementation.SetProperty_FavoredImpedance(aValue);
        }
        
        private void SetProperty_MaxImpedance(double aValue)
        {
            this.Implementation.SetProperty_MaxImpedance(aValue);
        }
        
        private void SetProperty_MinImpedance(double aValue)
        {
            this.Implementation.SetProperty_MinImpedance(aValue);
        }

        private void SetProperty_ImpedanceProfileId(string aValue)
        {
            this.Implementation.SetProperty_ImpedanceProfileId(aValue);
        }
        
        /// <summary>
        /// The substack-qualified forms take a layer plus the substack ID lSID and back the
        /// two-argument indexers. The ID is forwarded unchanged, so how a null or unknown ID is
        /// treated is decided by the implementation.
        /// </summary>
        private int GetProperty_MaxGapAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_MaxGapAtSubStack(l, lSID);
        }
        
        private int GetProperty_MinGapAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_MinGapAtSubStack(l, lSID);
        }
        
        private int GetProperty_PreferredGapAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_PreferredGapAtSubStack(l, lSID);
        }
        
        private int GetProperty_MaxWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_MaxWidthAtSubStack(l, lSID);
        }
        
        private int GetProperty_MinWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_MinWidthAtSubStack(l, lSID);
        }
        
        private int GetProperty_PreferredWidthAtSubStack(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.GetProperty_PreferredWidthAtSubStack(l, lSID);
        }

        private void SetProperty_MaxGapAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_MaxGapAtSubStack(l, lSID, aValue);
        }
        
        private void SetProperty_MinGapAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_MinGapAtSubStack(l, lSID, aValue);
        }
        
        private void SetProperty_PreferredGapAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_PreferredGapAtSubStack(l, lSID, aValue);
        }
        
        private void SetProperty_MaxWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_MaxWidthAtSubStack(l, lSID, aValue);
        }
        
        private void SetProperty_MinWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_MinWidthAtSubStack(l, lSID, aValue);
        }
        
        private void SetProperty_PreferredWidthAtSubStack(TV7_LayerWrapper l, string lSID, int aValue)
        {
            this.Implementation.SetProperty_PreferredWidthAtSubStack(l, lSID, aValue);
        }

        private double GetProperty_FavoredImpedance()
        {
            return this.Implementation.GetProperty_FavoredImpedance();
        }
        
        private string GetProperty_FilterLayerStackID()
        {
            return this.Implementation.GetProperty_FilterLayerStackID();
        }
        
        private bool GetProperty_ImpedanceDriven()
        {
            return this.Implementation.GetProperty_ImpedanceDriven();
        }
        
        private string GetProperty_ImpedanceProfileId()
        {
            return this.Implementation.GetProperty_ImpedanceProfileId();
        }
        
        private double GetProperty_MaxImpedance()
        {
            return this.Implementation.GetProperty_MaxImpedance();
        }
        
        private int GetProperty_MaxUncoupledLength()
        {
            return this.Implementation.GetProperty_MaxUncoupledLength();
        }
        
        private double GetProperty_MinImpedance()
        {
            return this.Implementation.GetProperty_MinImpedance();
        }
        
        private void SetProperty_FilterLayerStackID(string aValue)
        {
            this.Implementation.SetProperty_FilterLayerStackID(aValue);
        }
        
        private void SetProperty_MaxUncoupledLength(int aValue)
        {
            this.Implementation.SetProperty_MaxUncoupledLength(aValue);
        }
        
        /// <summary>
        /// Unlike the other private getters, this one maps the native result through
        /// BaseWrapper.GetManagedWrapper to a LayerToCoordWrapper before returning it to the
        /// read-only PreferedWidths property.
        /// </summary>
        private LayerToCoordWrapper GetProperty_PreferedWidths()
        {
            return BaseWrapper.GetManagedWrapper<LayerToCoordWrapper>(this.Implementation.GetProperty_PreferedWidths());
        }

        /// <summary>
        /// Asks the native factory for a new implementation, passing IntPtr.Zero as its pointer
        /// argument, and registers this object on it with SetManagedWrapper before returning it.
        /// The field has to be assigned here and not only returned, because the constructors reach
        /// InitAfterCreation through Implementation, which reads the field, not through this return
        /// value.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateDifferentialPairsRoutingRuleImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Passes the distance, the layer and the optional substack ID to the implementation's
        /// InRange and returns its answer; no range logic runs in the wrapper.
        /// </summary>
        public bool InRange(int dist, TV7_LayerWrapper aLayer, string aSubstackID = "")
        {
            return this.Implementation.InRange(dist, aLayer, aSubstackID);
        }
        
        /// <summary>
        /// The Uniform* checks take no layer or substack argument and return only a flag. The
        /// IsUniform* methods further down take a substack ID and also hand back the value.
        /// </summary>
        public bool UniformMaxLimit()
        {
            return this.Implementation.UniformMaxLimit();
        }
        
        public bool UniformMinLimit()
        {
            return this.Implementation.UniformMinLimit();
        }
        
        public bool UniformPreferedGap()
        {
            return this.Implementation.UniformPreferedGap();
        }
        
        public bool UniformMaxWidthLimit()
        {
            return this.Implementation.UniformMaxWidthLimit();
        }
        
        public bool UniformMinWidthLimit()
        {
            return this.Implementation.UniformMinWidthLimit();
        }
        
        public bool UniformPreferedWidth()
        {
            return this.Implementation.UniformPreferedWidth();
        }
        
        public bool IsValid()
        {
            return this.Implementation.IsValid();
        }
        
        /// <summary>
        /// Passes false unless the caller opts in, so a bare Invalidate() call leaves the min/max
        /// refresh switched off in what the implementation receives.
        /// </summary>
        public void Invalidate(bool updateMinMaxValues = false)
        {
            this.Implementation.Invalidate(updateMinMaxValues);
        }
        
        /// <summary>
        /// Null nets are accepted at this level, because the null-conditional operator forwards a
        /// null implementation instead of throwing here. The two lengths come back through the ref
        /// parameters, and this method does not reset them first, so their contents after a false
        /// result are whatever the implementation left.
        /// </summary>
        public bool GetUnCoupledLengths(Net positiveNet, Net negativeNet, ref int posNetUncoupledLength, ref int negNetUncoupledLength)
        {
            return this.Implementation.GetUnCoupledLengths(positiveNet?.Implementation, negativeNet?.Implementation, ref posNetUncoupledLength, ref negNetUncoupledLength);
        }
        
        /// <summary>
        /// Each of these point queries forwards a layer and the x, y coordinates and returns the
        /// implementation's gap or width unchanged, with no clamping or conversion in the wrapper.
        /// </summary>
        public int GetMaxGapAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetMaxGapAtLayerPoint(l, x, y);
        }
        
        public int GetMinGapAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetMinGapAtLayerPoint(l, x, y);
        }
        
        public int GetPreferedGapAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetPreferedGapAtLayerPoint(l, x, y);
        }
        
        public int GetMaxWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetMaxWidthAtLayerPoint(l, x, y);
        }
        
        public int GetMinWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetMinWidthAtLayerPoint(l, x, y);
        }
        
        public int GetPreferedWidthAtLayerPoint(TV7_LayerWrapper l, int x, int y)
        {
            return this.Implementation.GetPreferedWidthAtLayerPoint(l, x, y);
        }
        
        /// <summary>
        /// Returns the native string enumerable as it is, whereas GetSubStackById below maps its
        /// result to a LayerStack wrapper.
        /// </summary>
        public StdTypesEnumerable_intf.IWideStringEnumerable GetSubStackIds()
        {
            return this.Implementation.GetSubStackIds();
        }
        
        public LayerStack GetSubStackById(string aSubstackId)
        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(this.Implementation.GetSubStackById(aSubstackId));
        }
        
        public bool ContainsSubstack(string aSubstackId)
        {
            return this.Implementation.ContainsSubstack(aSubstackId);
        }
        
        public void DeleteSubStackData(string aSubstackId)
        {
            this.Implementation.DeleteSubStackData(aSubstackId);
        }
        
        public bool IsLayerDefined(TV7_LayerWrapper l, string lSID)
        {
            return this.Implementation.IsLayerDefined(l, lSID);
        }
        
        /// <summary>
        /// Each IsUniform* method forwards the substack ID and returns the implementation's flag,
        /// with the value in the out parameter. Because the parameter is out, the caller's variable
        /// counts as assigned even when the flag is false, though what it holds then is up to the
        /// implementation.
        /// </summary>
        public bool IsUniformMaxGap(string lSID, out int gap)
        {
            return this.Implementation.IsUniformMaxGap(lSID, out gap);
        }
        
        public bool IsUniformMinGap(string lSID, out int gap)
        {
            return this.Implementation.IsUniformMinGap(lSID, out gap);
        }
        
        public bool IsUniformPreferredGap(string lSID, out int gap)
        {
            return this.Implementation.IsUniformPreferredGap(lSID, out gap);
        }
        
        public bool IsUniformMaxWidth(string lSID, out int width)
        {
            return this.Implementation.IsUniformMaxWidth(lSID, out width);
        }
        
        public bool IsUniformMinWidth(string lSID, out int width)
        {
            return this.Implementation.IsUniformMinWidth(lSID, out width);
        }
        
        public bool IsUniformPreferredWidth(string lSID, out int width)
        {
            return this.Implementation.IsUniformPreferredWidth(lSID, out width);
        }
        
        /// <summary>
        /// Each SetUniform* method writes one value for a substack ID in a single call. The
        /// AtSubStack indexers below instead set one layer and ID pair at a time.
        /// </summary>
        public void SetUniformMaxGap(string lSID, int aValue)
        {
            this.Implementation.SetUniformMaxGap(lSID, aValue);
        }
        
        public void SetUniformMinGap(string lSID, int aValue)
        {
            this.Implementation.SetUniformMinGap(lSID, aValue);
        }
        
        public void SetUniformPreferredGap(string lSID, int aValue)
        {
            this.Implementation.SetUniformPreferredGap(lSID, aValue);
        }
        
        public void SetUniformMaxWidth(string lSID, int aValue)
        {
            this.Implementation.SetUniformMaxWidth(lSID, aValue);
        }
        
        public void SetUniformMinWidth(string lSID, int aValue)
        {
            this.Implementation.SetUniformMinWidth(lSID, aValue);
        }
        
        public void SetUniformPreferredWidth(string lSID, int aValue)
        {
            this.Implementation.SetUniformPreferredWidth(lSID, aValue);
        }

        /// <summary>
        /// Both impedance-profile lookups wrap the native result as an ImpedanceProfile through
        /// BaseWrapper.GetManagedWrapper. FindImpedanceProfileForRule takes the impedance to search
        /// for as an argument instead of reading one of the rule's own properties.
        /// </summary>
        public ImpedanceProfile GetImpedanceProfile()
        {
            return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(this.Implementation.GetImpedanceProfile());
        }
        
        public ImpedanceProfile FindImpedanceProfileForRule(double aImpedance)
        {
            return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(this.Implementation.FindImpedanceProfileForRule(aImpedance));
        }

        /// <summary>
        /// Returns the rule itself typed as _MaxGap, so nothing is allocated and the view reads
        /// current values on every access. For example, rule.MaxGap[layer] = 10 runs the explicit
        /// _MaxGap setter, then SetProperty_MaxGap(layer, 10), then
        /// Implementation.SetProperty_MaxGap(layer, 10).
        /// </summary>
        public _MaxGap MaxGap
        {
            get => this;
        }
        
        /// <summary>
        /// Because this indexer is implemented explicitly, it can only be reached through a _MaxGap
        /// reference such as the MaxGap property. The other eleven indexers below have the same
        /// shape, each tied to its own private accessors.
        /// </summary>
        int DifferentialPairsRoutingRule._MaxGap.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_MaxGap(l);
            set => this.SetProperty_MaxGap(l, value);
        }
        
        public _MinGap MinGap
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MinGap.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_MinGap(l);
            set => this.SetProperty_MinGap(l, value);
        }
        
        public _PreferedGap PreferedGap
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._PreferedGap.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_PreferedGap(l);
            set => this.SetProperty_PreferedGap(l, value);
        }
        
        /// <summary>
        /// Unlike the per-layer values, this takes no layer argument, and its getter and setter go
        /// to the same named value.
        /// </summary>
        public int MaxUncoupledLength
        {
            get => this.GetProperty_MaxUncoupledLength();
            set => this.SetProperty_MaxUncoupledLength(value);
        }
        
        public _MaxWidth MaxWidth
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MaxWidth.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_MaxWidth(l);
            set => this.SetProperty_MaxWidth(l, value);
        }
        
        public _MinWidth MinWidth
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MinWidth.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_MinWidth(l);
            set => this.SetProperty_MinWidth(l, value);
        }
        
        public _PreferedWidth PreferedWidth
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._PreferedWidth.this[TV7_LayerWrapper l]
        {
            get => this.GetProperty_PreferedWidth(l);
            set => this.SetProperty_PreferedWidth(l, value);
        }
        
        /// <summary>
        /// The AtSubStack views work like MaxGap, but their indexers take a layer and a substack
        /// ID. For example, rule.MaxGapAtSubStack[layer, id] = 12 ends in
        /// Implementation.SetProperty_MaxGapAtSubStack(layer, id, 12).
        /// </summary>
        public _MaxGapAtSubStack MaxGapAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MaxGapAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_MaxGapAtSubStack(l, lSID);
            set => this.SetProperty_MaxGapAtSubStack(l, lSID, value);
        }
        
        public _MinGapAtSubStack MinGapAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MinGapAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_MinGapAtSubStack(l, lSID);
            set => this.SetProperty_MinGapAtSubStack(l, lSID, value);
        }
        
        public _PreferredGapAtSubStack PreferredGapAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._PreferredGapAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_PreferredGapAtSubStack(l, lSID);
            set => this.SetProperty_PreferredGapAtSubStack(l, lSID, value);
        }
        
        public _MaxWidthAtSubStack MaxWidthAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MaxWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_MaxWidthAtSubStack(l, lSID);
            set => this.SetProperty_MaxWidthAtSubStack(l, lSID, value);
        }
        
        public _MinWidthAtSubStack MinWidthAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._MinWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_MinWidthAtSubStack(l, lSID);
            set => this.SetProperty_MinWidthAtSubStack(l, lSID, value);
        }
        
        public _PreferredWidthAtSubStack PreferredWidthAtSubStack
        {
            get => this;
        }
        
        int DifferentialPairsRoutingRule._PreferredWidthAtSubStack.this[TV7_LayerWrapper l, string lSID]
        {
            get => this.GetProperty_PreferredWidthAtSubStack(l, lSID);
            set => this.SetProperty_PreferredWidthAtSubStack(l, lSID, value);
        }
        
        /// <summary>
        /// The getter and setter go to different implementation calls, MaxGapAbsolute and
        /// MaxGapPropagated, so this wrapper does not promise that a read returns the value just
        /// written. MinLimit, MostFrequentGap and the three width limits below split the same way.
        /// </summary>
        public int MaxLimit
        {
            get => this.GetProperty_MaxGapAbsolute();
            set => this.SetProperty_MaxGapPropagated(value);
        }
        
        public int MinLimit
        {
            get => this.GetProperty_MinGapAbsolute();
            set => this.SetProperty_MinGapPropagated(value);
        }
        
        public int MostFrequentGap
        {
            get => this.GetProperty_PreferedGapMostFrequent();
            set => this.SetProperty_PreferedGapPropagated(value);
        }
        
        public int MaxWidthLimit
        {
            get => this.GetProperty_MaxWidthAbsolute();
            set => this.SetProperty_MaxWidthPropagated(value);
        }
        
        public int MinWidthLimit
        {
            get => this.GetProperty_MinWidthAbsolute();
            set => this.SetProperty_MinWidthPropagated(value);
        }
        
        public int MostFrequentWidth
        {
            get => this.GetProperty_PreferedWidthMostFrequent();
            set => this.SetProperty_PreferedWidthPropagated(value);
        }
        
        /// <summary>
        /// Read-only; every access calls the getter again and maps a fresh native result to a
        /// LayerToCoordWrapper.
        /// </summary>
        public LayerToCoordWrapper PreferedWidths
        {
            get => this.GetProperty_PreferedWidths();
        }
        
        public bool ImpedanceDriven
        {
            get => this.GetProperty_ImpedanceDriven();
            set => this.SetProperty_ImpedanceDriven(value);
        }
        
        /// <summary>
        /// MinImpedance, FavoredImpedance and MaxImpedance are set independently, and this class
        /// does not check their relative order.
        /// </summary>
        public double MinImpedance
        {
            get => this.GetProperty_MinImpedance();
            set => this.SetProperty_MinImpedance(value);
        }
        
        public double FavoredImpedance
        {
            get => this.GetProperty_FavoredImpedance();
            set => this.SetProperty_FavoredImpedance(value);
        }
        
        public double MaxImpedance
        {
            get => this.GetProperty_MaxImpedance();
            set => this.SetProperty_MaxImpedance(value);
        }
        
        public string ImpedanceProfileId
        {
            get => this.GetProperty_ImpedanceProfileId();
            set => this.SetProperty_ImpedanceProfileId(value);
        }
        
        /// <summary>
        /// The string is passed through unchanged, with no null or empty check made here.
        /// </summary>
        public string FilterLayerStackID
        {
            get => this.GetProperty_FilterLayerStackID();
            set => this.SetProperty_FilterLayerStackID(value);
        }
        
        /// <summary>
        /// Casts the inherited implementation field on every access. A null field yields null, so
        /// the next member call throws NullReferenceException, and a field of another type throws
        /// InvalidCastException.
        /// </summary>
        internal IDifferentialPairsRoutingRuleImplementation Implementation => (IDifferentialPairsRoutingRuleImplementation)this.implementation;

        /// <summary>
        /// Each nested interface declares a single read-write indexer. The class implements all of
        /// them explicitly and hands them out through its matching properties, which gives callers
        /// syntax such as rule.MaxGap[layer].
        /// </summary>
        public interface _MaxGap
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        /// <summary>
        /// This is the two-key form, taking a layer plus a substack ID string, shared by all six
        /// AtSubStack interfaces.
        /// </summary>
        public interface _MaxGapAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }

        public interface _MaxWidth
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        public interface _MaxWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }

        public interface _MinGap
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        public interface _MinGapAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }

        public interface _MinWidth
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        public interface _MinWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }

        public interface _PreferedGap
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        public interface _PreferedWidth
        {
            int this[TV7_LayerWrapper l] { set; get; }
        }

        public interface _PreferredGapAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }

        public interface _PreferredWidthAtSubStack
        {
            int this[TV7_LayerWrapper l, string lSID] { set; get; }
        }
    }
}
