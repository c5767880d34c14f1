/*
 * Models one PCB design rule attached to a document: its kind, two scope expressions, width and
 * via limits, via style, topology, priority and a per-layer routing table. Named text fields and
 * leftover attributes round-trip through AsParamStr. Reading it merges the named values into the
 * Attributes parameter list, and writing it splits them back out. The SetStateFromString methods
 * turn text labels into a topology, a priority or a single routing layer, and Replicate builds an
 * independent copy for another document.
 */
using System;
using DXP;
using Pcbtypes;
using RT_PCB;
using RT_Workspace;
using Rt_Schematic;
using WS_Interfaces;
using TRuleKind = RT_PCB.TRuleKind;
using TRouteVia = RT_PCB.TRouteVia;
using TNetTopology = RT_PCB.TNetTopology;
using TRouteLayer = RT_PCB.TRouteLayer;
using TUnit = RT_PCB.TUnit;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class LogicalRule : Connective
    {
        #region Constants

        /// <summary>
        /// Keys under which GetAsParamStr writes the named values and SetAsParamStr reads them
        /// back.
        /// </summary>
        public const string ParamNameDefinedByLogicalDocument = "DefinedByLogicalDocument";
        public const string ParamNameDescription = "Description";
        public const string ParamNameName = "Name";
        public const string ParamNameScope1Expression = "Scope1Expression";
        public const string ParamNameScope2Expression = "Scope2Expression";
        public const string ParamNameComment = "Comment";
        public const string ParamNameUniqueID = "UniqueId";
        public const string ParamNameIsAdvanced = "IsAdvanced";

        #endregion

        #region Universal Properties

        /// <summary>
        /// Chosen at construction; the single-argument constructor defaults it to clearance.
        /// </summary>
        public TRuleKind RuleKind { get; set; }

        public string UniqueId {get; set; }

        /// <summary>
        /// Parameter-list text for parameters that have no named property; AsParamStr merges it
        /// with the named values.
        /// </summary>
        public string Attributes  {get; set; }

        public string RuleName  {get; set; }

        /// <summary>
        /// Both scopes start as "All" in the main constructor.
        /// </summary>
        public string Scope1Expression { get; set; }

        public string Scope2Expression { get; set; }

        public string Comment  {get; set; }

        public string Description  {get; set; }

        /// <summary>
        /// Width and via values start at 0; Replicate copies them, but AsParamStr does not carry
        /// them.
        /// </summary>
        public int MaxWidth { get; set; }

        public int MinWidth { get; set; }

        public int PreferedWidth { get; set; }

        public int ViaHole { get; set; }

        public int ViaWidth { get; set; }

        public int MinViaHole { get; set; }

        public int MaxViaHole { get; set; }

        public int MinViaWidth { get; set; }

        public int MaxViaWidth { get; set; }

        public TRouteVia ViaStyle { get; set; }

        /// <summary>
        /// Private setters: topology, priority and routing layers change only through the
        /// constructor, Replicate and the SetStateFromString methods.
        /// </summary>
        public TNetTopology Topology  { get; private set; }

        public TRoutePriority Priority  { get; private set; }

        /// <summary>
        /// One slot per layer from eTopLayer to eBottomLayer, stored at position (int)layer - 1.
        /// </summary>
        public TRouteLayer[] RoutingLayers { get; private set; }

        public bool IsAdvanced { get; set; }

        public bool DefinedByLogicalDocument { get; set; }

        /// <summary>
        /// Not assigned anywhere in this class and not copied by Replicate; BelongsToNetClass reads
        /// it, so it must be set before that call.
        /// </summary>
        public string[] NetClasses { get; set; }

        #endregion

        #region Constructors

        public LogicalRule(Connective aDocument)
            : this(aDocument, TRuleKind.eRule_Clearance)
        {
        }

        public LogicalRule(Connective aDocument, TRuleKind aRuleKind)
            : base(aDocument)
        {
            this.ObjectKind = TWorkspaceObjectId.eIdRule;

            this.RuleKind = aRuleKind;
            this.Scope1Expression = "All";
            this.Scope2Expression = "All";
            this.Attributes = string.Empty;
            this.Description = string.Empty;
            this.RuleName = string.Empty;
            this.Comment = string.Empty;
            this.UniqueId = string.Empty;

            this.MaxWidth = 0;
            this.MinWidth = 0;
            this.PreferedWidth = 0;
            this.ViaHole = 0;
            this.ViaWidth = 0;
            this.MinViaHole = 0;
            this.MinViaWidth = 0;
            this.MaxViaHole = 0;
            this.MaxViaWidth = 0;
            // Used starts false, and Replicate does not copy it.
            this.Used = false;
            this.ViaStyle = TRouteVia.eViaBlindBuriedAny;
            this.Topology = TNetTopology.eNetTopology_Shortest;
            this.Priority = default(TRoutePriority);
            this.IsAdvanced = false;
            this.DefinedByLogicalDocument = false;
            // The length is (int)eBottomLayer, so slot (int)layer - 1 fits every layer up to the
            // bottom layer. Every slot starts unused, so RoutingLayerIsDefined is false on a new
            // rule.
            this.RoutingLayers = new TRouteLayer[(int)TV6_Layer.eBottomLayer];
            for (TV6_Layer i = TV6_Layer.eTopLayer; i <= TV6_Layer.eBottomLayer; i++)
            {
                this.RoutingLayers[((int)i) - 1] = TRouteLayer.eRLLayerNotUsed;
            }
        }

        /// <summary>
        /// Only ObjectKind is set here; the rule properties keep their type defaults, so strings
        /// and RoutingLayers stay null unless assigned later.
        /// </summary>
        public LogicalRule(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
            this.ObjectKind = TWorkspaceObjectId.eIdRule;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rules are exposed through a LogicalRuleAdapter that wraps this instance.
        /// </summary>
        protected override IAdapter DoCreateAdapter()
        {
            return new LogicalRuleAdapter(this);
        }

        public LogicalRule Replicate(Connective aDocument)
        {
            // The constructor first fills in defaults and a fresh layer array, and the initializer
            // then overwrites them; private setters are reachable because this runs inside the
            // class. RoutingLayers is cloned so edits to the copy leave the source alone, while
            // UniqueId is copied as is, so both rules carry the same ID.
            LogicalRule lResult = new LogicalRule(aDocument, this.RuleKind)
                                    {
                                        Scope1Expression = this.Scope1Expression,
                                        Scope2Expression = this.Scope2Expression,
                                        Attributes = this.Attributes,
                                        Description = this.Description,
                                        RuleName = this.RuleName,
                                        Comment = this.Comment,
                                        UniqueId = this.UniqueId,
                                        MaxWidth = this.MaxWidth,
                                        MinWidth = this.MinWidth,
                                        PreferedWidth = this.PreferedWidth,
                                        ViaHole = this.ViaHole,
                                        ViaWidth = this.ViaWidth,
                                        MinViaHole = this.MinViaHole,
                                        MaxViaHole = this.MaxViaHole,
                                        MinViaWidth = this.MinViaWidth,
                                        MaxViaWidth = this.MaxViaWidth,
                                        ViaStyle = this.ViaStyle,
                                        Topology = this.Topology,
                                        Priority = this.Priority,
                                        RoutingLayers = (TRouteLayer[])this.RoutingLayers?.Clone(),
                                        IsAdvanced = this.IsAdvanced,
                                        DefinedByLogicalDocument = this.DefinedByLogicalDocument,
                                    };

            return lResult;
        }

        public bool BelongsToNetClass(string aNetClassId, bool aStrict=false)
        {
            // In strict mode an empty list matches any class, while in non-strict mode an empty
            // list matches nothing. Otherwise the result is true when any entry equals the ID
            // under SameText.
            if (aStrict && NetClasses.Length == 0)
                return true;
            else
                return Array.Exists(NetClasses, (id) => StringUtils.SameText(aNetClassId, id));
        }

        #endregion

        #region As Parameter-String

        /// <summary>
        /// Reading builds the string from the current properties each time; writing parses it and
        /// overwrites the named properties and Attributes.
        /// </summary>
        public string AsParamStr
        {
            get
            {
                return this.GetAsParamStr();
            }
            set
            {
                this.SetAsParamStr(value);
            }
        }

        protected virtual string GetAsParamStr()
        {
            // Starts from the leftover attributes so unknown parameters survive; each named value
            // then adds or replaces its key, so a same-named key in Attributes is overwritten by
            // the property.
            ParameterList lAttributes = new ParameterList(this.Attributes);

            lAttributes.AddOrReplaceParameter(ParamNameUniqueID, this.UniqueId);
            lAttributes.AddOrReplaceParameter(ParamNameName, this.RuleName);
            lAttributes.AddOrReplaceParameter(ParamNameComment, this.Comment);
            lAttributes.AddOrReplaceParameter(ParamNameDescription, this.Description);
            lAttributes.AddOrReplaceParameter(ParamNameScope1Expression, this.Scope1Expression);
            lAttributes.AddOrReplaceParameter(ParamNameScope2Expression, this.Scope2Expression);
            lAttributes.AddOrReplaceParameter(LogicalRule.ParamNameDefinedByLogicalDocument, this.DefinedByLogicalDocument);
            lAttributes.AddOrReplaceParameter(LogicalRule.ParamNameIsAdvanced, this.IsAdvanced);

            return lAttributes.ToString();
        }

        protected virtual void SetAsParamStr(string aParamStr)
        {
            // Each known key found is copied to its property and removed from the list; keys
            // absent from the string leave their property unchanged.
            ParameterList lAttributes = new ParameterList(aParamStr);
            // Reused across lookups and read only after GetParameterAsString reports a hit.
            string lNewValue = null;


            if (lAttributes.GetParameterAsString(ParamNameDescription, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameDescription);
                this.Description = lNewValue;
            }

            if (lAttributes.GetParameterAsString(ParamNameName, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameName);
                this.RuleName = lNewValue;
            }

            if (lAttributes.GetParameterAsString(ParamNameUniqueID, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameUniqueID);
                this.UniqueId = lNewValue;
            }

            if (lAttributes.GetParameterAsString(LogicalRule.ParamNameDefinedByLogicalDocument, ref lNewValue))
            {
                lAttributes.RemoveParameter(LogicalRule.ParamNameDefinedByLogicalDocument);
                // Text that does not parse as a boolean sets false rather than keeping the old
                // value.
                this.DefinedByLogicalDocument = BoolUtils.TryParse(lNewValue, out bool lBoolValue) ? lBoolValue : false;
            }

            if (lAttributes.GetParameterAsString(ParamNameScope1Expression, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameScope1Expression);
                this.Scope1Expression = lNewValue;
            }

            if (lAttributes.GetParameterAsString(ParamNameScope2Expression, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameScope2Expression);
                this.Scope2Expression = lNewValue;
            }

            if (lAttributes.GetParameterAsString(LogicalRule.ParamNameIsAdvanced, ref lNewValue))
            {
                lAttributes.RemoveParameter(LogicalRule.ParamNameIsAdvanced);
                this.IsAdvanced = BoolUtils.TryParse(lNewValue, out bool lValue) ? lValue : false;
            }

            if (lAttributes.GetParameterAsString(ParamNameComment, ref lNewValue))
            {
                lAttributes.RemoveParameter(ParamNameComment);
                this.Comment = lNewValue;
            }

            // Whatever remains after the known keys are removed becomes Attributes. A string with
            // Name, Comment and an extra key Foo sets RuleName and Comment and leaves only Foo,
            // which GetAsParamStr later writes back alongside them.
            this.Attributes = lAttributes.ToString();

        }

        #endregion

        #region As Strings

        #region SetState_XXX Methods

        public void SetStateFromString_RoutingTopology(string aString)
        {
            // Labels are compared with StringUtils.SameText, and each maps to one TNetTopology
            // value.
            if (StringUtils.SameText(aString, "SHORTEST"))
            {
                this.Topology = TNetTopology.eNetTopology_Shortest;
            }
            else if (StringUtils.SameText(aString, "X-BIAS"))
            {
                this.Topology = TNetTopology.eNetTopology_Horizontal;
            }
            else if (StringUtils.SameText(aString, "Y-BIAS"))
            {
                this.Topology = TNetTopology.eNetTopology_Vertical;
            }
            else if (StringUtils.SameText(aString, "DAISY CHAIN"))
            {
                this.Topology = TNetTopology.eNetTopology_DaisyChain_Simple;
            }
            else if (StringUtils.SameText(aString, "START/END DAISY CHAIN"))
            {
                this.Topology = TNetTopology.eNetTopology_DaisyChain_Balanced;
            }
            else if (StringUtils.SameText(aString, "MIN DAISY CHAIN"))
            {
                this.Topology = TNetTopology.eNetTopology_DaisyChain_MidDriven;
            }
            else if (StringUtils.SameText(aString, "STAR POINT"))
            {
                // "STAR POINT" maps to the shortest topology, the same as unrecognised text below.
                this.Topology = TNetTopology.eNetTopology_Shortest;
            }
            else
            {
                this.Topology = TNetTopology.eNetTopology_Shortest;
            }
        }

        public void SetStateFromString_RoutingPriority(string aString)
        {
            // Unlike topology, there is no fallback: unrecognised text leaves Priority as it was,
            // which after the main constructor is default(TRoutePriority).
            if (StringUtils.SameText(aString,"HIGHEST"))
            {
                this.Priority = TRoutePriority.eRoutePriorityHighest;
            }
            else if (StringUtils.SameText(aString,"HIGH"))
            {
                this.Priority = TRoutePriority.eRoutePriorityHigh;
            }
            else if (StringUtils.SameText(aString,"MEDIUM"))
            {
                this.Priority = TRoutePriority.eRoutePriorityMedium;
            }
            else if (StringUtils.SameText(aString,"LOW"))
            {
                this.Priority = TRoutePriority.eRoutePriorityLow;
            }
            else if (StringUtils.SameText(aString,"LOWEST"))
            {
                this.Priority = TRoutePriority.eRoutePriorityLowest;
            }

        }

        public void SetStateFromString_RoutingLayers(string aString)
        {
            TV6_Layer lLayer;
            // Each label maps to one layer; unrecognised text gives eNoLayer, which then goes
            // through the range check below.
            if (StringUtils.SameText(aString, "TOP LAYER"))
            {
                lLayer = TV6_Layer.eTopLayer;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 1"))
            {
                lLayer = TV6_Layer.eMidLayer1;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 2"))
            {
                lLayer = TV6_Layer.eMidLayer2;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 3"))
            {
                lLayer = TV6_Layer.eMidLayer3;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 4"))
            {
                lLayer = TV6_Layer.eMidLayer4;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 5"))
            {
                lLayer = TV6_Layer.eMidLayer5;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 6"))
            {
                lLayer = TV6_Layer.eMidLayer6;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 7"))
            {
                lLayer = TV6_Layer.eMidLayer7;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 8"))
            {
                lLayer = TV6_Layer.eMidLayer8;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 9"))
            {
                lLayer = TV6_Layer.eMidLayer9;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 10"))
            {
                lLayer = TV6_Layer.eMidLayer10;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 11"))
            {
                lLayer = TV6_Layer.eMidLayer11;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 12"))
            {
                lLayer = TV6_Layer.eMidLayer12;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 13"))
            {
                lLayer = TV6_Layer.eMidLayer13;
            }
            else if (StringUtils.SameText(aString, "MID LAYER 14"))
            {
                lLayer = TV6_Layer.eMidLayer14;
            }
            else if (StringUtils.SameText(aString, "BOTTOM LAYER"))
            {
                lLayer = TV6_Layer.eBottomLayer;
            }
            else if (StringUtils.SameText(aString, "MULTI-LAYER"))
            {
                lLayer = TV6_Layer.eMultiLayer;
            }
            else if (StringUtils.SameText(aString, "POWER PLANE 1"))
            {
                lLayer = TV6_Layer.eInternalPlane1;
            }
            else if (StringUtils.SameText(aString, "POWER PLANE 2"))
            {
                lLayer = TV6_Layer.eInternalPlane2;
            }
            else if (StringUtils.SameText(aString, "POWER PLANE 3"))
            {
                lLayer = TV6_Layer.eInternalPlane3;
            }
            else if (StringUtils.SameText(aString, "POWER PLANE 4"))
            {
                lLayer = TV6_Layer.eInternalPlane4;
            }
            else
            {
                lLayer = TV6_Layer.eNoLayer;
            }

            // Only layers whose value lies between eTopLayer and eBottomLayer have a slot;
            // anything else returns with the table unchanged.
            if (lLayer < TV6_Layer.eTopLayer || lLayer > TV6_Layer.eBottomLayer)
            {
                return;
            }
            
            // All slots are cleared first, so after this call the rule routes on exactly one
            // layer: "MID LAYER 3" leaves only the eMidLayer3 slot set to eRLRouteAuto.
            // RoutingLayers must be non-null, which the main constructor ensures.
            for (TV6_Layer i = TV6_Layer.eTopLayer; i <= TV6_Layer.eBottomLayer; i++)
            {
                this.RoutingLayers[(int)i - 1] = TRouteLayer.eRLLayerNotUsed;
            }
            this.RoutingLayers[(int)lLayer - 1] = TRouteLayer.eRLRouteAuto;
        }

        public bool RoutingLayerIsDefined()
        {
            // Returns true at the first slot in use; a fresh rule returns false.
            for (TV6_Layer i = TV6_Layer.eTopLayer; i <= TV6_Layer.eBottomLayer; i++)
            {
                if (RoutingLayers[((int)i) - 1] != TRouteLayer.eRLLayerNotUsed)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region GetState_XXX Methods
        public override string GetState_TreeDescriptorString()
        {
            // The tree shows the description, and the unit passed here has no effect on it.
            return this.GetState_Description(TUnit.eImperial);
        }

        public string GetState_Description(TUnit aDisplayUnit)
        {
            // aDisplayUnit is ignored, and the stored Description is returned as is.
            return this.Description;
        }
        #endregion

        #endregion
    }
}
