/*
 * Wraps a native via-style routing rule. It holds width and hole-width limits, the via style, a
 * switch for using via templates, and a set of via templates that can be added, counted,
 * enumerated, queried and deleted. Construction follows two steps in a fixed order: create the
 * native implementation through NativeImplementationFactory, then initialise it either without
 * arguments or from an IPCBDM_Primitive. Every property and method forwards directly to the typed
 * Implementation, with no checks or caching in this class. Rules such as minimum not exceeding
 * maximum width are not enforced here.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Routing Via Type Rule
    /// </summary>
    public class RoutingViaStyleRule :Rule
    {
        /// <summary>
        /// Initialize a new RoutingViaStyleRule instance
        /// </summary>
        public RoutingViaStyleRule() : base(false, false)
        {
            // Order matters. Implementation casts the inherited implementation field, so that
            // field must be set before InitAfterCreation is called on it, or the call throws
            // NullReferenceException.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new Routing Via Style rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public RoutingViaStyleRule(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            // Same order as the parameterless constructor, but aDMPrimitive is handed to the
            // InitAfterCreation overload.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected RoutingViaStyleRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// Uses the protected constructor, so no native implementation is created or initialised by
        /// this class for the returned instance.
        /// </summary>
        internal static RoutingViaStyleRule CreateDefault()
        {
            return new RoutingViaStyleRule(false, false);
        }
    
        /// <summary>
        /// Each private GetState_ and SetState_ helper below is a one-line pass-through. Because
        /// they are private, the public properties at the end of the class are their only callers.
        /// </summary>
        private int GetState_MaxHoleWidth()
        {
            return Implementation.GetState_MaxHoleWidth();
        }
    
        private int GetState_MaxWidth()
        {
            return Implementation.GetState_MaxWidth();
        }
    
        private int GetState_MinHoleWidth()
        {
            return Implementation.GetState_MinHoleWidth();
        }
    
        private int GetState_MinWidth()
        {
            return Implementation.GetState_MinWidth();
        }
    
        private int GetState_PreferedHoleWidth()
        {
            return Implementation.GetState_PreferedHoleWidth();
        }
    
        private int GetState_PreferedWidth()
        {
            return Implementation.GetState_PreferedWidth();
        }
    
        private bool GetState_UseViaTemplates()
        {
            return Implementation.GetState_UseViaTemplates();
        }
    
        private RT_PCB.TRouteVia GetState_ViaStyle()
        {
            return Implementation.GetState_ViaStyle();
        }
    
        private void SetState_MaxHoleWidth(int aValue)
        {
            Implementation.SetState_MaxHoleWidth(aValue);
        }
    
        private void SetState_MaxWidth(int aValue)
        {
            Implementation.SetState_MaxWidth(aValue);
        }
    
        private void SetState_MinHoleWidth(int aValue)
        {
            Implementation.SetState_MinHoleWidth(aValue);
        }
    
        private void SetState_MinWidth(int aValue)
        {
            Implementation.SetState_MinWidth(aValue);
        }
    
        /// <summary>
        /// The preferred-width setters call SetProperty_ members on the implementation, while the
        /// other setters call SetState_ members and the matching getters call GetState_. The
        /// PreferedWidth and PreferedHoleWidth properties depend on this pairing.
        /// </summary>
        private void SetProperty_PreferedHoleWidth(int aValue)
        {
            Implementation.SetProperty_PreferedHoleWidth(aValue);
        }
    
        private void SetProperty_PreferedWidth(int aValue)
        {
            Implementation.SetProperty_PreferedWidth(aValue);
        }
    
        private void SetState_UseViaTemplates(bool aValue)
        {
            Implementation.SetState_UseViaTemplates(aValue);
        }
    
        private void SetState_ViaStyle(RT_PCB.TRouteVia aValue)
        {
            Implementation.SetState_ViaStyle(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The new object is stored in the inherited field before it is returned, so
            // Implementation can be used as soon as this method ends. SetManagedWrapper gives the
            // native object a reference back to this wrapper.
            this.implementation = NativeImplementationFactory.Instance.CreateRoutingViaStyleRuleImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// All names come back as a single string built by the implementation; this wrapper does
        /// not split or parse it.
        /// </summary>
        public string GetTemplateNamesList()
        {
            return Implementation.GetTemplateNamesList();
        }
    
        public void DeleteAllViaTemplates()
        {
            Implementation.DeleteAllViaTemplates();
        }
    
        public void DeleteMissingViaTemplates()
        {
            Implementation.DeleteMissingViaTemplates();
        }
    
        public void NeedViaTemplatesUpdate()
        {
            Implementation.NeedViaTemplatesUpdate();
        }
    
        /// <summary>
        /// Both strings are forwarded unchanged, with no null or duplicate-GUID check in this
        /// class.
        /// </summary>
        public void AddViaTemplate(string templateGUID,
                                   string templateName)
        {
            Implementation.AddViaTemplate(templateGUID, templateName);
        }
    
        public bool IsViaTemplateUsed(string templateGUID)
        {
            return Implementation.IsViaTemplateUsed(templateGUID);
        }
    
        /// <summary>
        /// The callback is typed as object and handed over untouched, so its required shape is set
        /// by the implementation rather than checked here.
        /// </summary>
        public void EnumViaTemplates(object enumViaTemplateProc)
        {
            Implementation.EnumViaTemplates(enumViaTemplateProc);
        }
    
        public void EnumMissingViaTemplates(object enumMissingViaTemplateProc)
        {
            Implementation.EnumMissingViaTemplates(enumMissingViaTemplateProc);
        }
    
        public int GetViaTemplateCount()
        {
            return Implementation.GetViaTemplateCount();
        }
    
        public int GetMissingViaTemplateCount()
        {
            return Implementation.GetMissingViaTemplateCount();
        }
    
        public bool IsValid()
        {
            return Implementation.IsValid();
        }
    
        /// <summary>
        /// Returns a raw IntPtr, not a wrapper object, and the index range is not checked in this
        /// class.
        /// </summary>
        public System.IntPtr GetViaTemplate(int index)
        {
            return Implementation.GetViaTemplate(index);
        }
    
        public void GetMissingViaTemplate(int index,
                                          out string aTemplateGuid,
                                          out string aTemplateName)
        {
            Implementation.GetMissingViaTemplate(index, out aTemplateGuid, out aTemplateName);
        }
    
        public int UsedViaTemplatesCount()
        {
            return Implementation.UsedViaTemplatesCount();
        }
    
        public int MinHoleWidth
        {
            get { return GetState_MinHoleWidth(); }
            set { SetState_MinHoleWidth(value); }
        }
    
        public int MaxHoleWidth
        {
            get { return GetState_MaxHoleWidth(); }
            set { SetState_MaxHoleWidth(value); }
        }
    
        public int MinWidth
        {
            get { return GetState_MinWidth(); }
            set { SetState_MinWidth(value); }
        }
    
        public int MaxWidth
        {
            get { return GetState_MaxWidth(); }
            set { SetState_MaxWidth(value); }
        }
    
        public RT_PCB.TRouteVia ViaStyle
        {
            get { return GetState_ViaStyle(); }
            set { SetState_ViaStyle(value); }
        }
    
        public bool UseViaTemplates
        {
            get { return GetState_UseViaTemplates(); }
            set { SetState_UseViaTemplates(value); }
        }
    
        public int PreferedWidth
        {
            get { return GetState_PreferedWidth(); }
            set { SetProperty_PreferedWidth(value); }
        }
    
        public int PreferedHoleWidth
        {
            get { return GetState_PreferedHoleWidth(); }
            set { SetProperty_PreferedHoleWidth(value); }
        }
        /// <summary>
        /// Hides the base Implementation with a typed view. The cast runs on every access and
        /// throws InvalidCastException if the field holds an object that does not implement this
        /// interface.
        /// </summary>
        internal new Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation Implementation => (Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation)implementation;
    }
}
