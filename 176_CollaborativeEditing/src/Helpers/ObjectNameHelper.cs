/*
 * Turns PCB comparison results into display text. It maps object kinds, property names and
 * comparison state signatures to localized resource strings. It decides which child objects and
 * properties are hidden, and it builds group, item, net and clearance-rule descriptions. Every
 * lookup goes through one of four static tables at the bottom, keyed by kind strings or
 * "Kind.Property" strings, and every lookup falls back to the raw input when the table has no
 * entry, so unknown kinds still show something. The extension methods on ICMP_ObjectDifference end
 * in these lookups: GetGroupName ends in the plural table and GetItemName in the singular table.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Basic;
using RT_Comparison.Interfaces;
using RT_Kernel;
using RT_PCB;
using CollaborativeEditing.Resources;

namespace CollaborativeEditing.Helpers;

/// <summary>
/// All state lives in the static readonly tables. They are built once when the class is first used
/// and only read afterwards, so no method keeps per-call state.
/// </summary>
public static class ObjectNameHelper
{
    /// <summary>
    /// A child is hidden in one of two ways. Its parent's kind may be listed bare in
    /// hiddenProperties, which hides every child of that parent without looking at the child.
    /// Otherwise the dotted key of parent kind, child kind and, for texts, a sub kind must be
    /// listed. For example, the connection-object kind is listed bare, so any child under a
    /// connection object is hidden.
    /// </summary>
    public static bool IsChildObjectHidden(ICMP_ObjectDifference diff, ICMP_ObjectDifference childDiff)
    {
        // some kinds of all child objects should be always hidden
        if (hiddenProperties.Contains(diff.GetObjectKind()))
        {
            return true;
        }

        // The set's child entries are two-part "Parent.Child" keys. A text child gets a third part
        // only when GetSubKind finds a designator or comment in its handle.
        string fullKind = StringHelpers.JoinIgnoreEmpty(".", new string[] { diff.GetObjectKind(), childDiff.GetObjectKind(), GetSubKind(childDiff) });
        return hiddenProperties.Contains(fullKind);
    }

    /// <summary>
    /// Builds the "Kind.Property" key and checks it in the same set as child objects, so one set
    /// serves both purposes.
    /// </summary>
    public static bool IsPropertyHidden(ICMP_ObjectDifference diff, string propName)
    {
        string fullKind = StringHelpers.JoinIgnoreEmpty(".", new string[] { diff.GetObjectKind(), propName });
        return hiddenProperties.Contains(fullKind);
    }

    /// <summary>
    /// Gives a third key part only for objects of kind Text, matched case-insensitively on the
    /// handle. A handle containing "designator" yields Designator; otherwise one containing
    /// "comment" yields Comment, so designator wins when both appear. A null or empty handle, or
    /// any other kind, yields null.
    /// </summary>
    private static string GetSubKind(ICMP_ObjectDifference diff)
    {
        if (diff.GetObjectKind() == "Text")
        {
            string lowerHandle = diff.GetHandle()?.ToLowerInvariant();
            if (string.IsNullOrEmpty(lowerHandle))
            {
                return null;
            }

            if (lowerHandle.Contains("designator"))
            {
                return "Designator";
            }
            if (lowerHandle.Contains("comment"))
            {
                return "Comment";
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the signature unchanged when the table has no label for it. A null argument makes
    /// Dictionary.TryGetValue throw ArgumentNullException, and the same holds for the other lookups
    /// below.
    /// </summary>
    public static string GetLocalizedComparisonState(string comparisonState)
    {
        if (comparisonStates.TryGetValue(comparisonState, out string name))
        {
            return name;
        }

        return comparisonState;
    }

    /// <summary>
    /// Used for group headings. A kind without an entry comes back as the raw kind string.
    /// </summary>
    public static string GetLocalizedObjectKindNamePlural(string objectKindName)
    {
        if (objectKindNamesPlural.TryGetValue(objectKindName, out string name))
        {
            return name;
        }

        return objectKindName;
    }

    /// <summary>
    /// Used by GetItemName to rewrite the start of display text. A kind without an entry comes back
    /// unchanged.
    /// </summary>
    public static string GetLocalizedObjectKindNameSingular(string objectKindName)
    {
        if (objectKindNamesSingular.TryGetValue(objectKindName, out string name))
        {
            return name;
        }

        return objectKindName;
    }

    /// <summary>
    /// Builds the same "Kind.Property" form the table is keyed by, but on a miss it returns only
    /// the bare property name, not the combined key. For example, Stackup with CopperResistivity
    /// finds its localized label, while any other Stackup property is shown by its own name.
    /// </summary>
    public static string GetLocalizedObjectPropertyName(string objectKindName, string propName)
    {
        if (objectPropertyNamesSingular.TryGetValue(objectKindName + "." + propName, out string name))
        {
            return name;
        }

        return propName;
    }

    /// <summary>
    /// Prefers the net name after the change. It falls back to the name before the change when the
    /// new one is null or empty. Only when both are empty does it give the localized no-net text,
    /// so an object with no net on its new side still shows its old net.
    /// </summary>
    public static string GetNetName(this ICMP_ObjectDifference diffObj)
    {
        string netName = diffObj.GetNewNetName();
        if (string.IsNullOrEmpty(netName))
        {
            netName = diffObj.GetOldNetName();
        }

        if (!string.IsNullOrEmpty(netName))
        {
            return netName;
        }

        return Resources.Resources.DataModel_NoNetName;
    }

    /// <summary>
    /// Picks the first matching group in a fixed order, so an object that passes more than one test
    /// lands in the earliest group. Keep-out comes before copper and connection objects, and copper
    /// before polygon pours, down to other. Reordering the checks moves objects between groups.
    /// Objects matching none of the tests are grouped by the plural name of their kind, which
    /// itself falls back to the raw kind.
    /// </summary>
    public static string GetGroupName(this ICMP_ObjectDifference diffObj)
    {
        if (diffObj.IsKeepOut())
        {
            return Resources.Resources.DataModel_KeepOuts;
        }

        if (diffObj.IsCopper() || diffObj.IsConnectionObject())
        {
            return Resources.Resources.DataModel_Copper;
        }

        if (diffObj.BelongsToPolygonPour())
        {
            return Resources.Resources.DataModel_PolygonPours;
        }

        if (diffObj.BelongsToSilkScreen())
        {
            return Resources.Resources.DataModel_Silkscreen;
        }

        if (diffObj.BelongsToMechanical())
        {
            return Resources.Resources.DataModel_Mechanical;
        }

        if (diffObj.IsRule())
        {
            return Resources.Resources.DataModel_Rules;
        }

        if (diffObj.BelongsToBoard())
        {
            return Resources.Resources.DataModel_Board;
        }

        if (diffObj.BelongsToLayers())
        {
            return Resources.Resources.DataModel_Layers;
        }

        if (diffObj.BelongsToOther())
        {
            return Resources.Resources.DataModel_Other;
        }

        return ObjectNameHelper.GetLocalizedObjectKindNamePlural(diffObj.GetObjectKind());
    }

    /// <summary>
    /// Returns the display text with a leading raw kind name swapped for the localized singular
    /// name. Text that does not start with the kind comes back as it is, and null text comes back
    /// as null.
    /// </summary>
    public static string GetItemName(this ICMP_ObjectDifference diffObj)
    {
        string objKind = diffObj.GetObjectKind();
        string objText = diffObj.GetDisplayText();

        if (objText?.StartsWith(objKind) == true)
        {
            // PCB was automatically including the Singular name in the text, like Track 1 (100.000, 100.000) to (110.000, 100.000)
            // but the new naming is no longer supporting it, so we want to support it here, because we're displaying it elsewhere.
            objText = ObjectNameHelper.GetLocalizedObjectKindNameSingular(objKind) + objText.Remove(0, objKind.Length);
        }

        return objText;
    }

    /// <summary>
    /// Names a property change by its localized property name. When the property has no name, the
    /// object's display text stands in.
    /// </summary>
    public static string GetPropName(this ICMP_ObjectDifference diffObj, ICMP_SimplePropertyDifference propDiff)
    {
        if (!string.IsNullOrEmpty(propDiff.GetName()))
        {
            return ObjectNameHelper.GetLocalizedObjectPropertyName(diffObj.GetObjectKind(), propDiff.GetName());
        }

        return diffObj.GetDisplayText();
    }

    /// <summary>
    /// A clearance matrix item without a second scope counts as a same-net entry.
    /// </summary>
    public static bool IsSameNet(this ClearanceMatrixRuleItemMetadata metadata) => !metadata.Scope2.HasValue;

    /// <summary>
    /// Describes a clearance matrix item. Type prefixes come from
    /// GetMatrixItemTypeToStringWithDelimiter, which is empty for the all-objects type. Same-net
    /// items show the first scope followed by the same-net label in parentheses.
    /// </summary>
    public static string GetDescription(this ClearanceMatrixRuleItemMetadata metadata)
    {
        string scopePrefix1 = GetMatrixItemTypeToStringWithDelimiter(metadata.Scope1.Type);

        // This check must come first, because Scope2.Value below throws InvalidOperationException
        // when Scope2 has no value.
        if (IsSameNet(metadata))
        {
            return $"{scopePrefix1}{metadata.Scope1.Name} ({Resources.Resources.ViewModel_SameNet})";
        }

        string scopePrefix2 = GetMatrixItemTypeToStringWithDelimiter(metadata.Scope2.Value.Type);

        // When both scopes share a type, the prefix is written once in front of the pair. For two
        // nets, A first and B second, the text is the net prefix followed by "B / A". Otherwise
        // each name carries its own prefix. In both forms the second scope is listed first.
        if (metadata.Scope1.Type == metadata.Scope2.Value.Type)
        {
            return scopePrefix1 + metadata.Scope2.Value.Name + " / " + metadata.Scope1.Name;
        }
        else
        {
            return $"{scopePrefix2}{metadata.Scope2.Value.Name} / {scopePrefix1}{metadata.Scope1.Name}";
        }
    }

    /// <summary>
    /// Writes the matrix-scope label, a type prefix and the scope name. For the all-objects type
    /// the prefix is empty, leaving the label, a space and the name.
    /// </summary>
    public static string GetDescription(this ClearanceMatrixRuleScope scope)
    {
        string matrixItemTypeToString = GetMatrixItemTypeToStringWithDelimiter(scope.Type);
        return $"{Resources.Resources.ViewModel_MatrixScope} {matrixItemTypeToString}{scope.Name}";
    }

    /// <summary>
    /// Names the layer a clearance applies to. A specific layer is built from the stored ID and
    /// shown by its short name, except a layer whose V6 form is the multi-layer, which reads as all
    /// layers. Outer layers get their own label, and every other layer type falls through to the
    /// inner-layers label.
    /// </summary>
    public static string GetDescription(this ClearanceLayerKey layerKey)
    {
        if (layerKey.LayerType == TGapByLayerLayerEnum.eSpecificLayer)
        {
            TV7_Layer v7layer = new TV7_Layer
            {
                ID = layerKey.LayerId
            };
            TV6_Layer v6layer = v7layer.ToV6_Layer();

            if (v6layer != TV6_Layer.eMultiLayer)
            {
                return v7layer.ToStringShort();
            }
            else
            {
                return Resources.Resources.ViewModel_AllLayers;
            }
        }
        else if (layerKey.LayerType == TGapByLayerLayerEnum.eOuterLayers)
        {
            return Resources.Resources.ViewModel_OuterLayers;
        }
        return Resources.Resources.ViewModel_InnerLayers;
    }

    /// <summary>
    /// mtNone maps to the "all" label here. Types outside the five listed cases give an empty
    /// string.
    /// </summary>
    public static string GetMatrixItemTypeToString(TMatrixItemType type)
    {
        switch (type)
        {
            case TMatrixItemType.mtNone:
                return Resources.Resources.ViewModel_MatrixTypeAll;
            case TMatrixItemType.mtNet:
                return Resources.Resources.ViewModel_MatrixTypeNet;
            case TMatrixItemType.mtNetClass:
                return Resources.Resources.ViewModel_MatrixTypeNetClass;
            case TMatrixItemType.mtDiffPair:
                return Resources.Resources.ViewModel_MatrixTypeDiffPair;
            case TMatrixItemType.mtDiffPairClass:
                return Resources.Resources.ViewModel_MatrixTypeDiffPairClass;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Adds ": " after the type label so it can serve as a name prefix. mtNone is cut off first and
    /// gives an empty prefix, even though GetMatrixItemTypeToString has a label for it. An empty
    /// label also gets no delimiter, so an unknown type never leaves a stray ": ". Example: mtNet
    /// gives the net label followed by ": ".
    /// </summary>
    public static string GetMatrixItemTypeToStringWithDelimiter(TMatrixItemType type)
    {
        if (type == TMatrixItemType.mtNone)
        {
            return string.Empty;
        }
        string typeToString = GetMatrixItemTypeToString(type);
        if (!string.IsNullOrEmpty(typeToString))
        {
            typeToString += ": ";
        }

        return typeToString;
    }

    /// <summary>
    /// Keys checked by IsChildObjectHidden and IsPropertyHidden. They are "Parent.Child" or
    /// "Kind.Property" strings, plus bare kinds that hide every child of that parent. Matching is
    /// exact and case-sensitive under the default comparer, and a repeated entry would simply be
    /// ignored by the set.
    /// </summary>
    private static readonly HashSet<string> hiddenProperties = new HashSet<string>
    {
        // Child objects
        $"{SPcb_ViaStitching.ObjectKind}.{SPcb_ViaStitching.Via}",
        $"{SPcb_ViaShielding.ObjectKind}.{SPcb_ViaShielding.Via}",
        $"{SPcb_ViaShielding.ObjectKind}.{SPcb_ViaShielding.Region}",
        $"{SPcb_ViaShielding.ObjectKind}.{SPcb_ViaShielding.PolygonPour}",

        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Text}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Region}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Fill}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Track}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Arc}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Via}",
        $"{SPcb_Component.ObjectKind}.{SPcb_Component.Body}",

        $"{DXPInterfaces.SRule_ClearanceMatrixItem.ObjectKind}.{DXPInterfaces.SRule_ClearanceMatrixItem.ConstraintData}",
        $"{DXPInterfaces.SRule_ClearanceMatrix.ObjectKind}.{DXPInterfaces.SRule_ClearanceMatrix.ClearanceMatrixScopes}",

        SPcb_ConnectionObjectDelegate.ObjectKind,
    };

    /// <summary>
    /// Plural display names by object kind. Many dimension kinds share one label, which is fine for
    /// values. Keys must be unique, because the collection initializer calls Add; a repeated key
    /// would throw while the class initializes and make every member unusable. The literal
    /// "MechanicalLayerPair" key matches only that exact kind text.
    /// </summary>
    private static readonly Dictionary<string, string> objectKindNamesPlural = new Dictionary<string, string>()
    {
        { DXPInterfaces.SPcb_Board.ObjectKind, Resources.Resources.DataModel_Board },
        { DXPInterfaces.SPcb_Track.ObjectKind, Resources.Resources.DataModel_Tracks },
        { DXPInterfaces.SPcb_Arc.ObjectKind, Resources.Resources.DataModel_Arcs },
        { DXPInterfaces.SPcb_Fill.ObjectKind, Resources.Resources.DataModel_Fills },
        { DXPInterfaces.SPcb_Pad.ObjectKind, Resources.Resources.DataModel_Pads },
        { DXPInterfaces.SPcb_Via.ObjectKind, Resources.Resources.DataModel_Vias },
        { DXPInterfaces.SPcb_Text.ObjectKind, Resources.Resources.DataModel_Texts },
        { DXPInterfaces.SPcb_Region.ObjectKind, Resources.Resources.DataModel_Regions },
        { DXPInterfaces.SPcb_BoardRegion.ObjectKind, Resources.Resources.DataModel_BoardRegions },
        { DXPInterfaces.SPcb_Polygon.ObjectKind, Resources.Resources.DataModel_PolygonPours },
        { DXPInterfaces.SPcb_Component.ObjectKind, Resources.Resources.DataModel_Components },
        { DXPInterfaces.SPcb_BoardShape.ObjectKind, Resources.Resources.DataModel_BoardShape },
        { DXPInterfaces.SPcb_DrillTable.ObjectKind, Resources.Resources.DataModel_DrillTables},
        { DXPInterfaces.SPcb_DrillTableColumn.ObjectKind, Resources.Resources.DataModel_DrillTableColumns },
        { DXPInterfaces.SPcb_BoardLSOData_Layer.ObjectKind, Resources.Resources.DataModel_Layers },
        { DXPInterfaces.SPcb_MechanicalLayer.ObjectKind, Resources.Resources.DataModel_MechanicalLayers },
        { "MechanicalLayerPair", Resources.Resources.DataModel_MechanicalLayerPairs },
        { DXPInterfaces.SPcb_MLTable_Substack.ObjectKind, Resources.Resources.DataModel_Substacks },
        { DXPInterfaces.SPcb_Net.ObjectKind, Resources.Resources.DataModel_Nets },
        { DXPInterfaces.SPcb_Parameter.ObjectKind, Resources.Resources.DataModel_Parameters },
        { DXPInterfaces.SPcb_FromTo.ObjectKind, Resources.Resources.DataModel_FromTos },
        { DXPInterfaces.SPcb_DesignChannel.ObjectKind, Resources.Resources.DataModel_DesignChannels },
        { DXPInterfaces.SPcb_DifferentialPair.ObjectKind, Resources.Resources.DataModel_DifferentialPairs },
        { DXPInterfaces.SPcb_SplitPlane.ObjectKind, Resources.Resources.DataModel_SplitPlanes },
        { DXPInterfaces.SPcb_XSignal.ObjectKind, Resources.Resources.DataModel_XSignals },
        { DXPInterfaces.SPcb_CL_BaseClass.ObjectKind, Resources.Resources.DataModel_ObjectClasses },
        { DXPInterfaces.SPcb_CL_SplitLine.ObjectKind, Resources.Resources.DataModel_SplitLines },
        { DXPInterfaces.SPcb_CL_BendingLine.ObjectKind, Resources.Resources.DataModel_BendingLines },
        { DXPInterfaces.SPcb_CL_Accordion.ObjectKind, Resources.Resources.DataModel_Accordions },
        { DXPInterfaces.SPcb_Body3D.ObjectKind, Resources.Resources.DataModel_3DBodies },
        { DXPInterfaces.SPcb_ImpedanceSignature.ObjectKind, Resources.Resources.DataModel_ImpedanceProfiles },
        { DXPInterfaces.SDoc_OLEDataModel_ObjectAdapter.ObjectKind, Resources.Resources.DataModel_OLEMetadata },

        { SPcb_Dimension_Angle.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Baseline.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Center.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Leader.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_LinearDiameter.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Linear.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Ordinate.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Radial.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_RadialDiameter.ObjectKind, Resources.Resources.DataModel_Dimensions },
        { SPcb_Dimension_Standard.ObjectKind, Resources.Resources.DataModel_Dimensions },

        { SPcb_ConnectionObjectDelegate.ObjectKind, Resources.Resources.DataModel_Connections },
        { DXPInterfaces.SRule_ClearanceMatrix.ObjectKind, Resources.Resources.DataModel_ClearanceMatrices },
        { DXPInterfaces.SRule_ClearanceMatrixItem.ObjectKind, Resources.Resources.DataModel_ClearanceMatrixItems },
        { SPcb_CL_Union.ObjectKind, Resources.Resources.DataModel_Unions },
        { SPcb_Wirebond.ObjectKind, Resources.Resources.DataModel_Wirebonds },
        { SPcb_Wirebond_Template.ObjectKind, Resources.Resources.DataModel_WirebondTemplates },
    };

    /// <summary>
    /// Singular counterparts used by GetItemName. The same unique-key rule applies, and a kind
    /// missing here keeps its raw name even if the plural table has it.
    /// </summary>
    private static readonly Dictionary<string, string> objectKindNamesSingular = new Dictionary<string, string>()
    {
        { DXPInterfaces.SPcb_Board.ObjectKind, Resources.Resources.DataModel_Board },
        { DXPInterfaces.SPcb_Track.ObjectKind, Resources.Resources.DataModel_Track },
        { DXPInterfaces.SPcb_Arc.ObjectKind, Resources.Resources.DataModel_Arc },
        { DXPInterfaces.SPcb_Fill.ObjectKind, Resources.Resources.DataModel_Fill },
        { DXPInterfaces.SPcb_Pad.ObjectKind, Resources.Resources.DataModel_Pad },
        { DXPInterfaces.SPcb_Via.ObjectKind, Resources.Resources.DataModel_Via },
        { DXPInterfaces.SPcb_Text.ObjectKind, Resources.Resources.DataModel_Text },
        { DXPInterfaces.SPcb_Region.ObjectKind, Resources.Resources.DataModel_Region },
        { DXPInterfaces.SPcb_BoardRegion.ObjectKind, Resources.Resources.DataModel_BoardRegion },
        { DXPInterfaces.SPcb_Polygon.ObjectKind, Resources.Resources.DataModel_PolygonPour },
        { DXPInterfaces.SPcb_Component.ObjectKind, Resources.Resources.DataModel_Component },
        { DXPInterfaces.SPcb_BoardShape.ObjectKind, Resources.Resources.DataModel_BoardShape },
        { DXPInterfaces.SPcb_DrillTable.ObjectKind, Resources.Resources.DataModel_DrillTable},
        { DXPInterfaces.SPcb_DrillTableColumn.ObjectKind, Resources.Resources.DataModel_DrillTableColumn },
        { DXPInterfaces.SPcb_BoardLSOData_Layer.ObjectKind, Resources.Resources.DataModel_Layer },
        { DXPInterfaces.SPcb_MechanicalLayer.ObjectKind, Resources.Resources.DataModel_MechanicalLayer },
        { "MechanicalLayerPair", Resources.Resources.DataModel_MechanicalLayerPair },
        { DXPInterfaces.SPcb_MLTable_Substack.ObjectKind, Resources.Resources.DataModel_Substack },
        { DXPInterfaces.SPcb_Net.ObjectKind, Resources.Resources.DataModel_Net },
        { DXPInterfaces.SPcb_Parameter.ObjectKind, Resources.Resources.DataModel_Parameter },
        { DXPInterfaces.SPcb_FromTo.ObjectKind, Resources.Resources.DataModel_FromTo },
        { DXPInterfaces.SPcb_DifferentialPair.ObjectKind, Resources.Resources.DataModel_DifferentialPair },
        { DXPInterfaces.SPcb_XSignal.ObjectKind, Resources.Resources.DataModel_XSignal },
        { DXPInterfaces.SPcb_CL_BaseClass.ObjectKind, Resources.Resources.DataModel_ObjectClass },
        { DXPInterfaces.SPcb_CL_SplitLine.ObjectKind, Resources.Resources.DataModel_SplitLine },
        { DXPInterfaces.SPcb_CL_BendingLine.ObjectKind, Resources.Resources.DataModel_BendingLine },
        { DXPInterfaces.SPcb_CL_Accordion.ObjectKind, Resources.Resources.DataModel_Accordion },
        { DXPInterfaces.SPcb_Body3D.ObjectKind, Resources.Resources.DataModel_3DBody },
        { DXPInterfaces.SPcb_ImpedanceSignature.ObjectKind, Resources.Resources.DataModel_ImpedanceProfile },
        { DXPInterfaces.SDoc_OLEDataModel_ObjectAdapter.ObjectKind, Resources.Resources.DataModel_OLEMetadata },

        { SPcb_Dimension_Angle.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Baseline.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Center.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Leader.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_LinearDiameter.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Linear.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Ordinate.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Radial.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_RadialDiameter.ObjectKind, Resources.Resources.DataModel_Dimension },
        { SPcb_Dimension_Standard.ObjectKind, Resources.Resources.DataModel_Dimension },

        { SPcb_ConnectionObjectDelegate.ObjectKind, Resources.Resources.DataModel_Connection },
        { DXPInterfaces.SRule_ClearanceMatrix.ObjectKind, Resources.Resources.DataModel_ClearanceMatrix },
        { DXPInterfaces.SRule_ClearanceMatrixItem.ObjectKind, Resources.Resources.DataModel_ClearanceMatrixItem },
        { SPcb_CL_Union.ObjectKind, Resources.Resources.DataModel_Union },
        { SPcb_Wirebond.ObjectKind, Resources.Resources.DataModel_Wirebond },
        { SPcb_Wirebond_Template.ObjectKind, Resources.Resources.DataModel_WirebondTemplate },
    };

    /// <summary>
    /// Keyed by "Kind.Property" joined with a dot, exactly as GetLocalizedObjectPropertyName builds
    /// it. Only the properties listed here are renamed.
    /// </summary>
    private static readonly Dictionary<string, string> objectPropertyNamesSingular = new Dictionary<string, string>()
    {
        { DXPInterfaces.SRule_ClearanceMatrixItem.ObjectKind + "." + DXPInterfaces.SRule_ClearanceMatrixItem.DefaultClearance, Resources.Resources.DataModel_PropertyClearance },

        { StackupLayerSetKinds.Stackup + "." + StackupLayerSetKinds.CopperResistivity, Resources.Resources.DataModel_PropertyCopperResistivity },
        { StackupLayerSetKinds.Stackup + "." + StackupLayerSetKinds.ViaPlatingThickness, Resources.Resources.DataModel_PropertyViaPlatingThickness },
    };

    /// <summary>
    /// Labels for comparison state signatures, read by GetLocalizedComparisonState. Keys come from
    /// two constant sources and must not repeat across them; any signature not listed is shown as
    /// is.
    /// </summary>
    private static readonly Dictionary<string, string> comparisonStates = new Dictionary<string, string>()
    {
        { ChangesStateSignatures.LocalBoard, Resources.Resources.ComparisonState_LocalBoard },
        { ChangesStateSignatures.RemoteBoard, Resources.Resources.ComparisonState_RemoteBoard },
        { ChangesStateSignatures.BaseBoard, Resources.Resources.ComparisonState_BaseBoard },

        { ChangesStateSignatures.Substacks, Resources.Resources.ComparisonState_Substacks },
        { ChangesStateSignatures.Layers, Resources.Resources.ComparisonState_Layers },
        { ChangesStateSignatures.MechanicalLayers, Resources.Resources.ComparisonState_MechanicalLayers },
        { ChangesStateSignatures.DrillLayerPairs, Resources.Resources.ComparisonState_DrillLayerPairs },
        { ChangesStateSignatures.ImpedanceProfiles, Resources.Resources.ComparisonState_ImpedanceProfiles },

        { ChangesStateSignatures.XSignals, Resources.Resources.ComparisonState_xSignals },
        { ChangesStateSignatures.Sheets, Resources.Resources.ComparisonState_Sheets },

        { ChangesStateSignatures.ConnectedObjects, Resources.Resources.ComparisonState_ConnectedObjects },
        { ChangesStateSignatures.Nets, Resources.Resources.ComparisonState_Nets },
        { ChangesStateSignatures.BoardOutline, Resources.Resources.ComparisonState_BoardOutline },
        { ChangesStateSignatures.Components, Resources.Resources.ComparisonState_Components },
        { ChangesStateSignatures.Tracks, Resources.Resources.ComparisonState_Tracks },
        { ChangesStateSignatures.Arcs, Resources.Resources.ComparisonState_Arcs },
        { ChangesStateSignatures.Fills, Resources.Resources.ComparisonState_Fills },
        { ChangesStateSignatures.Regions, Resources.Resources.ComparisonState_Regions },
        { ChangesStateSignatures.Pads, Resources.Resources.ComparisonState_Pads },
        { ChangesStateSignatures.Vias, Resources.Resources.ComparisonState_Vias },
        { ChangesStateSignatures.Text, Resources.Resources.ComparisonState_Text },
        { ChangesStateSignatures.Polygons, Resources.Resources.ComparisonState_Polygons },
        { ChangesStateSignatures.DrillTables, Resources.Resources.ComparisonState_DrillTables },
        { ChangesStateSignatures.LayerStackTables, Resources.Resources.ComparisonState_LayerStackTables },
        { ChangesStateSignatures.AccordionObjects, Resources.Resources.ComparisonState_AccordionObjects },
        { ChangesStateSignatures.OLEObjects, Resources.Resources.ComparisonState_OLEObjects },
        { ChangesStateSignatures.Classes, Resources.Resources.ComparisonState_Classes },
        { ChangesStateSignatures.DifferentialPairs, Resources.Resources.ComparisonState_DifferentialPairs },
        { ChangesStateSignatures.Rules, Resources.Resources.ComparisonState_Rules },
        { ChangesStateSignatures.FromToObjects, Resources.Resources.ComparisonState_FromToObjects },
        { ChangesStateSignatures.ComponentBodies, Resources.Resources.ComparisonState_ComponentBodies },
        { ChangesStateSignatures.EmbeddedBoards, Resources.Resources.ComparisonState_EmbeddedBoards },
        { ChangesStateSignatures.ViaStitchingObjects, Resources.Resources.ComparisonState_ViaStitchingObjects },
        { ChangesStateSignatures.ViaShieldingObjects, Resources.Resources.ComparisonState_ViaShieldingObjects },
        { ChangesStateSignatures.Rectangles, Resources.Resources.ComparisonState_Rectangles },
        { ChangesStateSignatures.DesignViews, Resources.Resources.ComparisonState_DesignViews },
        { Serialization_State.AngularDimensions, Resources.Resources.ComparisonState_AngularDimensions },
        { Serialization_State.BaselineDimensions, Resources.Resources.ComparisonState_BaselineDimensions },
        { Serialization_State.LeaderDimensions, Resources.Resources.ComparisonState_LeaderDimensions },
        { Serialization_State.RadialDimensions, Resources.Resources.ComparisonState_RadialDimensions },
        { Serialization_State.LinearDimensions, Resources.Resources.ComparisonState_LinearDimensions },
        { Serialization_State.OrdinateDimensions, Resources.Resources.ComparisonState_OrdinateDimensions },
        { Serialization_State.CenterDimensions, Resources.Resources.ComparisonState_CenterDimensions },
        { Serialization_State.StandardDimensions, Resources.Resources.ComparisonState_StandardDimensions },
        { Serialization_State.LinearDiameterDimensions, Resources.Resources.ComparisonState_LinearDiameterDimensions },
        { Serialization_State.RadialDiameterDimensions, Resources.Resources.ComparisonState_RadialDiameterDimensions },

        { ChangesStateSignatures.Finishing, Resources.Resources.ComparisonState_Finishing },
    };
}
