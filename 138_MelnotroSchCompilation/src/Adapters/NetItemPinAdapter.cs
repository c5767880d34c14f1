/*
 * Wraps one schematic pin of a part as a design-model pin and net item, answering queries from the
 * pin's info, its owner part adapter and the pin's schematic data. Its parameter list is built
 * once, on first use. It holds the pin's own parameters, plus those of current or power probe
 * directives that sit on the pin's logical net and connect at the pin's location, kept sorted by
 * one comparison. Net indexing keys the pin by its connection link when it has one. Compare gives
 * an order over pins for sorting. The net name, swap id and pad-matching helpers turn the
 * underlying data into the strings the design model expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using NLog;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class NetItemPinAdapter : NetItemAdapter, IDDMPin
    {
        /// <summary>
        /// One logger shared by all instances; only the pad-name matching writes to it.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Captured once from the pin value's name at construction; the copy constructor carries it
        /// over instead of reading Info again.
        /// </summary>
        private readonly string pinName;
        /// <summary>
        /// Filled by CollectParameters on first access; every later read, add and sort acts on that
        /// one list.
        /// </summary>
        private readonly Lazy<List<ParameterAdapter>> parameters;
        public new PinInfo Info => base.Info as PinInfo;
        public PartAdapter Part { get; }
        public TPinElectrical ElectricalType { get; }
        /// <summary>
        /// Settable after construction and carried over by the protected copy constructor.
        /// </summary>
        public bool IsDuplicate { get; set; }

        public NetItemPinAdapter(Layer3Id id,
            HierarchyPath hierarchyPath,
            PinInfo info,
            Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider,
            INetItemIdProvider idProvider,
            PartAdapter part,
            TPinElectrical electricalType)
            : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
        {
            Part = part;
            ElectricalType = electricalType;

            // Info is the PinInfo view of the base info, so the base constructor must have stored
            // a PinInfo whose Value is non-null.
            pinName = Info.Value.Name;

            // Collection is deferred, so the part's document, the project data and the owning
            // logical net are read only on the first parameter query, not during construction.
            parameters = new Lazy<List<ParameterAdapter>>(CollectParameters);
        }

        /// <summary>
        /// Copy under a new id: it reuses the source's part, electrical type, duplicate flag and
        /// name, and shares the same Lazy, so both adapters read and extend one parameter list.
        /// </summary>
        protected NetItemPinAdapter(Layer3Id id, NetItemPinAdapter netItemPin) : base(id, netItemPin)
        {
            Part = netItemPin.Part;
            ElectricalType = netItemPin.ElectricalType;
            IsDuplicate = netItemPin.IsDuplicate;

            pinName = netItemPin.pinName;

            parameters = netItemPin.parameters;
        }

        private List<ParameterAdapter> CollectParameters()
        {
            var pin = Info.Value;
            var partInfo = Part.PartInfo;
            var projectAdapter = Part.OwnerDocument.Project;
            var projectData = projectAdapter.ProjectData;
            var schematic = partInfo.Part.GetSchematic(projectData);
            var parameterAdapters = new List<ParameterAdapter>();

            // Own parameters come first, resolved against the part's schematic and hierarchy path
            // and the project's options, annotations and original-project provider.
            CollectParametersFromSchDataContainer(parameterAdapters, TObjectId.eParameter,
                pin.Parameters,
                projectData,
                schematic,
                partInfo.HierarchyPath,
                projectAdapter.ProjectOptions,
                projectAdapter.Annotations,
                projectAdapter.OrigProjectProvider);

            // Hidden or inferred pins, and pins not yet in a logical net, keep only their own
            // parameters.
            if (!DM_IsHidden() && !DM_IsInferredObject() && OwnerNetLogical != null)
            {
                var directives = OwnerNetLogical.GetDirectiveObjects();
                foreach (var directiveAdapter in directives)
                {
                    // A directive contributes only if it is a current or power probe and its
                    // location connects to the pin's location on this schematic; every qualifying
                    // probe contributes, not just the first.
                    if (UDMUtils.IsCurrentOrPowerProbe(directiveAdapter) &&
                        SchematicUtils.AreConnected(pin.Location, directiveAdapter.DirectiveObject.Location, schematic))
                    {
                        foreach (var parameter in directiveAdapter.GetParameters())
                        {
                            // Each probe parameter gets a fresh Layer3Id and records both this pin
                            // and the directive it came from.
                            parameterAdapters.Add(new ParameterAdapter(Layer3Id.Create(), parameter.Parameter, this, directiveAdapter));
                        }
                    }
                }
            }

            // Sorting here, and again after each add, keeps index-based access in DM_Parameters in
            // one consistent order.
            parameterAdapters.Sort(Comparisons.ParameterAdapterComparison);

            return parameterAdapters;
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.ePin;
        }

        /// <summary>
        /// A connected pin returns the id of its connection link rather than its own id; an
        /// unconnected pin falls back to its own id.
        /// </summary>
        public override Layer2Id GetObjectIdForNetIndex()
        {
            var pin = Info.Value;
            var pinHasConnection = pin.HasConnection();

            if (pinHasConnection)
            {
                var connectionId = pin.GetConnectionId();
                return Part.OwnerDocument.Schematic.GetConnectionLink(connectionId).Id;
            }

            return pin.Id;
        }

        public bool IsJumperPin()
        {
            return UDMUtils.IsJumperPin(Part.DM_ComponentKind());
        }

        /// <summary>
        /// Orders pins by the base adapter comparison, then physical part designator and pin id
        /// with an alphanumeric comparator, then non-inferred before inferred (false sorts before
        /// true), then part id, owner document and location; the first nonzero step decides.
        /// </summary>
        public static int Compare(NetItemPinAdapter pin1, NetItemPinAdapter pin2)
        {
            // The cast selects the BaseAdapter overload; without it the call would bind to this
            // same method and recurse without end.
            var result = Compare((BaseAdapter)pin1, pin2);
            if (result != 0)
                return result;

            result = AlphaNumericComparatorFast.CompareStr(pin1.DM_PhysicalPartDesignator(), pin2.DM_PhysicalPartDesignator());
            if (result != 0)
                return result;

            result = AlphaNumericComparatorFast.CompareStr(pin1.DM_Id(), pin2.DM_Id());
            if (result != 0)
                return result;

            result = pin1.DM_IsInferredObject().CompareTo(pin2.DM_IsInferredObject());
            if (result != 0)
                return result;

            // Difference of part ids: parts 3 and 1 give 2, so the pin on part 3 sorts after the
            // pin on part 1.
            result = pin1.DM_PartID() - pin2.DM_PartID();
            if (result != 0)
                return result;

            result = CompareOwnerDocuments(pin1, pin2);
            if (result != 0)
                return result;

            return CompareLocations(pin1, pin2);
        }

        #region IDMPin

        public override IParameter DM_Parameters(int argIndex)
        {
            // Indexes the sorted list, so index 0 is the first parameter under
            // ParameterAdapterComparison; an out-of-range index throws from List.
            return parameters.Value[argIndex];
        }

        public override int DM_ParameterCount()
        {
            return parameters.Value.Count;
        }

        public override bool DM_IsInferredObject()
        {
            return Info.Value.IsInferred();
        }

        public override int DM_LocationX()
        {
            return Info.Value.Location.X;
        }

        public override int DM_LocationY()
        {
            return Info.Value.Location.Y;
        }

        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetPinDescriptor(
                DM_IsInferredObject(),
                DM_PhysicalPartDesignator(),
                DM_Id());
        }

        public override string DM_ShortDescriptorString()
        {
            // Physical designator and pin id joined by a hyphen, so "U1" and "3" give "U1-3";
            // DM_FullPinName builds the same string.
            return $"{DM_PhysicalPartDesignator()}{'-'}{DM_Id()}";
        }

        public override string DM_PrimaryCrossProbeString()
        {
            // Uses the logical designator and the pin number, unlike the short descriptor, which
            // uses the physical designator and the id.
            return $"{DM_LogicalPartDesignator()}{'-'}{DM_PinNumber()}";
        }

        public override string DM_CalculateParameterValue(IParameter argParameter)
        {
            var partInfo = Part.PartInfo;
            var projectAdapter = OwnerDocument.Project;
            var projectData = projectAdapter.ProjectData;
            // Evaluates the parameter against this pin's full collected list, probe parameters
            // included, in the context of the part's schematic and hierarchy path.
            return GetCalculatedParameterValue(
                argParameter,
                GetObjectId(),
                parameters.Value,
                projectData,
                partInfo.Part.GetSchematic(projectData),
                partInfo.HierarchyPath,
                projectAdapter.ProjectOptions,
                projectAdapter.Annotations,
                projectAdapter.OrigProjectProvider);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdPin;
        }

        public override string DM_GetStringParameterValue(string argParameterName)
        {
            var parameter = DM_GetParameterByName(argParameterName);
            return parameter?.DM_Value();
        }

        public override IParameter DM_GetParameterByName(string argParameterName)
        {
            // Case-insensitive; when names repeat, the first in sorted order wins, and no match
            // gives null, which DM_GetStringParameterValue passes on.
            return parameters.Value.FirstOrDefault(p => string.Equals(p.DM_Name(), argParameterName,
                                                                      StringComparison.OrdinalIgnoreCase));
        }

        public override void DM_AddParameterBase(string argName, string argValue)
        {
            // The added parameter has no directive owner. Reading Value forces collection first if
            // it has not run, and the re-sort keeps indexes consistent with the comparison.
            var parameterInfo = new ParameterInfo(argName, argValue);
            var parameter = new ParameterAdapter(Layer3Id.Create(), parameterInfo, this, null);

            parameters.Value.Add(parameter);
            parameters.Value.Sort(Comparisons.ParameterAdapterComparison);
        }

        public override bool IsValidForComparision()
        {
            // Jumper pins are excluded even when their part is comparable.
            return Part.IsValidForComparision() && !IsJumperPin();
        }

        public override string GetRuleScope()
        {
            // A short descriptor of "U1-3" yields HasPad('U1-3').
            return "HasPad('" + DM_ShortDescriptorString() + "')";
        }

        public override ISchDataObject GetSourceObject()
        {
            var pin = Info.Value;

            return pin.GetSchData();
        }

        public override Melnotro.Sch.Interfaces.Design.ICoreObject GetCoreObject()
        {
            return Info.Value;
        }

        #endregion

        #region INetItem

        public override string DM_ParentID()
        {
            return null;
        }

        public override TPinElectrical DM_Electric()
        {
            return ElectricalType;
        }

        /// <summary>
        /// A pin on a bus member signal reports the bus prefix, otherwise the local signal's name.
        /// "?" is returned when there is no global signal, or when a non-bus global signal has no
        /// local signal.
        /// </summary>
        public override string DM_NetName()
        {
            //Global signal
            if (Info.GlobalSignal != null)
            {
                //Signal part of bus
                if (Info.GlobalSignal.Context is SubSignalContext subSignalContext)
                    return subSignalContext.BusSignalPrefix;

                //Scalar or bus signal
                if (Info.LocalSignal != null)
                    return Info.LocalSignal.FullNameInfo.Name;
            }

            return '?'.ToString();
        }

        public override string DM_FlattenedNetName()
        {
            // Without a global signal this returns "?", matching DM_NetName, instead of the base
            // flattened name.
            if (Info.GlobalSignal == null)
                return '?'.ToString();

            return base.DM_FlattenedNetName();
        }

        #endregion

        #region IDMPin

        public override TPinElectrical DM_Electrical()
        {
            return ElectricalType;
        }

        public override string DM_ElectricalString()
        {
            // Lookup table indexed by the electrical type.
            return RT_Workspace.Consts.cElectricalStrings[ElectricalType];
        }

        public override IPart DM_Part()
        {
            return Part;
        }

        public override int DM_PartID()
        {
            return Part.DM_PartID();
        }

        public override byte DM_DisplayMode()
        {
            return Info.Value.GetSchData().GetOwnerPartDisplayMode();
        }

        public override string DM_PinName()
        {
            // Uses the name captured at construction, whereas DM_PinNumber reads Info.PinName;
            // both pass through GetValueToReturn.
            return UDMUtils.GetValueToReturn(pinName);
        }

        public override string DM_PinNumber()
        {
            return UDMUtils.GetValueToReturn(Info.PinName);
        }

        public override string DM_FullPinName()
        {
            return $"{DM_PhysicalPartDesignator()}{'-'}{DM_Id()}";
        }

        public override bool DM_IsHidden()
        {
            return Info.Value.IsHidden();
        }

        public override string DM_LogicalPartDesignator()
        {
            return Part.DM_LogicalDesignator();
        }

        public override string DM_FullLogicalPartDesignator()
        {
            return Part.DM_FullLogicalDesignator();
        }

        public override string DM_PhysicalPartDesignator()
        {
            return Part.DM_PhysicalDesignator();
        }

        public override string DM_FullPhysicalPartDesignator()
        {
            return Part.DM_FullPhysicalDesignator();
        }

        public override string DM_PartUniqueId()
        {
            // Combines the hierarchy path's unique ids with the part unique id held in the info.
            return HierarchyPath.GetUniqueIdsPathString(Info.PartUniqueId);
        }

        public override string DM_ComponentUniqueId()
        {
            return PinExtensions.GetOwnerComponent(this).DM_UniqueId();
        }

        public override string DM_PartType()
        {
            return Part.DM_PartType();
        }

        public override string DM_Footprint()
        {
            return Part.DM_Footprint();
        }

        public override string DM_PinNameNoPartId()
        {
            return DM_Id();
        }

        public override string DM_PartSwapId()
        {
            // The combined swap string is split on '|'. "A|B" gives "A" here and "B" from
            // DM_PartPinSwapId; with no '|' both return the whole string, and missing or empty
            // data gives null.
            var swapIds = Info.Value.SchData?.GetSwapIdPartAndPartPin();
            if (string.IsNullOrEmpty(swapIds))
                return null;

            return UDMUtils.GetValueToReturn(swapIds.Split('|').FirstOrDefault());
        }

        public override string DM_PinSwapId()
        {
            return UDMUtils.GetValueToReturn(Info.Value.SchData?.GetSwapIdPin());
        }

        public override string DM_PairSwapId()
        {
            return UDMUtils.GetValueToReturn(Info.Value.SchData?.GetSwapIdPair());
        }

        public override string DM_PartPinSwapId()
        {
            var swapIds = Info.Value.SchData?.GetSwapIdPartAndPartPin();
            if (string.IsNullOrEmpty(swapIds))
                return null;

            return UDMUtils.GetValueToReturn(swapIds.Split('|').LastOrDefault());
        }

        public override int DM_OwnerPartID()
        {
            return Info.Value.SchData.GetOwnerPartId();
        }

        public override int DM_PinPackageLength()
        {
            // Falls back to the base value when the pin has no schematic data;
            // DM_PinPropagationDelay does the same.
            return Info.Value.SchData?.GetPinPackageLength() ?? base.DM_PinPackageLength();
        }

        public override double DM_PinPropagationDelay()
        {
            return Info.Value.SchData?.GetPropagationDelay() ?? base.DM_PinPropagationDelay();
        }

        public override bool DM_MatchesPadName(string padName)
        {
            // For each mapped designator it builds designator-hyphen-mapped value and compares it
            // case-insensitively with padName, so part "U1" with mapping "A1" matches "u1-a1". An
            // empty mapping list returns false.
            var portRef = DM_PhysicalPartDesignator();
            var mappedDesignations = UDMUtils.GetMappedPinDesignators(this, "PCBLIB");

            // Consider each mapped designation in turn.
            foreach (var mappedDesignation in mappedDesignations)
            {
                Logger.Debug("NetItemPinAdapter.DM_CorrespondsToPad (PadName:{0}, PinName:{1}, PinMappedName:{2})", padName, DM_FullPinName(), $"{portRef}{'-'}{mappedDesignation}");
                if ($"{portRef}{'-'}{mappedDesignation}".Equals(padName, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Debug("NetItemPinAdapter.DM_CorrespondsToPad = TRUE");
                    return true;
                }
            }

            Logger.Debug("NetItemPinAdapter.DM_CorrespondsToPad = FALSE");
            return false;
        }

        public override bool DM_IsPartOfReuseBlock()
        {
            // A pin without a part reports false.
            return Part?.DM_IsPartOfReuseBlock() ?? false;
        }

        #endregion
    }
}
