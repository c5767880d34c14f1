/*
 * Extension and static helpers between the constraints model and the PCB API. They cover board
 * availability and primitive iteration, conversions between integer board coordinates, mils and
 * LengthValue, via hole and diameter lookups, GUID formatting and rule naming. They also map
 * between clearance-matrix item types and scope types, and read client feature flags. Coordinate
 * conversions multiply or divide by 10000. No mutable state is shared; the rule-kind set and the
 * unit strings are static data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;

// ReSharper disable once RedundantUsingDirective
using DXP;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Contracts;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Repositories.Parts;
using PCB;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.PcbIntegrations;

public static class PcbHelper
{
    #region Static and Constant Fields

    /// <summary>
    /// Held as a HashSet so that callers can test whether a given TRuleKind is in the set directly.
    /// </summary>
    internal static readonly HashSet<TRuleKind> RequiredDefaultRuleKinds = new()
    {
        TRuleKind.eRule_ShortCircuit,
        TRuleKind.eRule_BrokenNets,
        TRuleKind.eRule_Clearance,
        TRuleKind.eRule_PowerPlaneConnectStyle,
        TRuleKind.eRule_PowerPlaneClearance,
        TRuleKind.eRule_PolygonConnectStyle,
        TRuleKind.eRule_MaxMinWidth,
        TRuleKind.eRule_RoutingPriority,
        TRuleKind.eRule_RoutingLayers,
        TRuleKind.eRule_RoutingCornerStyle,
        TRuleKind.eRule_RoutingVias,
        TRuleKind.eRule_PasteMaskExpansion,
        TRuleKind.eRule_SolderMaskExpansion,
        TRuleKind.eRule_RoutingTopology,
        TRuleKind.eRule_TestPointUsage,
        TRuleKind.eRule_TestPointStyle,
        TRuleKind.eRule_AssyTestPointUsage,
        TRuleKind.eRule_AssyTestPointStyle,
        TRuleKind.eRule_ComponentClearance,
        TRuleKind.eRule_MaxMinHeight,
        TRuleKind.eRule_LayerPair,
        TRuleKind.eRule_MaxMinHoleSize,
        TRuleKind.eRule_FanoutControl,
        TRuleKind.eRule_DifferentialPairsRouting,
        TRuleKind.eRule_HoleToHoleClearance,
        TRuleKind.eRule_MinimumSolderMaskSliver,
        TRuleKind.eRule_SilkToSolderMaskClearance,
        TRuleKind.eRule_SilkToSilkClearance,
        TRuleKind.eRule_SilkToBoardRegionClearance,
        TRuleKind.eRule_NetAntennae,
        TRuleKind.eRule_ModifiedPolygon,
    };

    /// <summary>
    /// Unit suffixes are declared as constants, so they can be used where compile-time values are
    /// required, such as switch cases.
    /// </summary>
    internal static class MeasurementUnits
    {
        public const string Mils = "mil";
        public const string Mm = "mm";
        public const string Deg = "deg";
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// A board wrapper can be non-null yet point at no native object, so a zero native address
    /// counts as unavailable, just as null does.
    /// </summary>
    internal static bool IsBoardAvailable(this IPCB_Board? board)
    {
        return board is not null && board.I_ObjectAddress() != IntPtr.Zero;
    }

    /// <summary>
    /// Lazy: the native board iterator is created on the first MoveNext. The finally block destroys
    /// it when enumeration finishes or the enumerator is disposed, for example by breaking out of a
    /// foreach.
    /// </summary>
    internal static IEnumerable<IPCB_Primitive> GetPrimitives(this IPCB_Board pcbBoard, RT_PCB.TObjectSet? objectSet = null)
    {
        var pcbBoardIterator = pcbBoard.BoardIterator_Create();
        try
        {
            if (objectSet is null)
            {
                // With no object set, no type filter is applied, so every primitive kind is
                // returned; either way all layers are included.
                pcbBoardIterator.SetState_FilterAll();
            }
            else
            {
                pcbBoardIterator.AddFilter_ObjectSet(objectSet.Value);
            }

            pcbBoardIterator.AddFilter_AllLayers();
            var primitive = pcbBoardIterator.FirstPCBObject();
            while (primitive is not null)
            {
                yield return primitive;
                primitive = pcbBoardIterator.NextPCBObject();
            }
        }
        finally
        {
            pcbBoard.BoardIterator_Destroy(ref pcbBoardIterator);
        }
    }

    public static IPCBServerModule? GetServerModule(IPCB_Board4 board4)
    {
        // Finds the open document by the board's file path and yields null when no document
        // matches or its server module is not a PCB server module.
        return DXP.GlobalVars.Client
            .GetDocumentByPath(board4.GetState_FileName())?.GetServerModule() as PCBInterfaces.IPCBServerModule;
    }

    public static LengthValue GetViaTemplateHoleSize(this IPCB_Via via)
    {
        // The hole size is read in board coordinates; for example, 120000 becomes 12 mils before
        // being wrapped as a LengthValue.
        return CoordToMils(via.GetState_HoleSize()) * Length.Mil;
    }

    /// <summary>
    /// Samples the via's per-layer diameter on layers chosen by its pad mode and returns the
    /// smallest and the largest value.
    /// </summary>
    public static (LengthValue minDiameter, LengthValue maxDiameter) GetViaTemplateDiameterRange(this IPCB_Board board, IPCB_Via via)
    {
        var diameters = new List<LengthValue>();

        switch (via.GetState_Mode())
        {
            case TPadMode.ePadMode_LocalStack:
                // Local stack: only the top layer, the first mid layer and the bottom layer are
                // sampled.
                diameters.Add(GetViaTemplateDiameterFromLayer(via, ((V7_LayerBase)new V7_Layer(TV6_Layer.eTopLayer)).Data));
                diameters.Add(GetViaTemplateDiameterFromLayer(via, ((V7_LayerBase)new V7_Layer(TV6_Layer.eMidLayer1)).Data));
                diameters.Add(GetViaTemplateDiameterFromLayer(via, ((V7_LayerBase)new V7_Layer(TV6_Layer.eBottomLayer)).Data));
                return (diameters.Min(), diameters.Max());
            case TPadMode.ePadMode_ExternalStack:
                // External stack: every signal layer of the board is sampled. If the board has no
                // signal layers, the list stays empty and Min throws InvalidOperationException.
                foreach (var layer in BoardInformationRepository.GetSignalLayersImpl(board))
                {
                    diameters.Add(GetViaTemplateDiameterFromLayer(via, layer.V7_LayerID()));
                }

                return (diameters.Min(), diameters.Max());
            default:
                // Any other mode reads the top layer alone and reports it as both bounds.
                var defaultDiameter = GetViaTemplateDiameterFromLayer(via, ((V7_LayerBase)new V7_Layer(TV6_Layer.eTopLayer)).Data);
                return (defaultDiameter, defaultDiameter);
        }
    }

    private static LengthValue GetViaTemplateDiameterFromLayer(IPCB_Via via, Basic.TV7_Layer layer)
    {
        return CoordToMils(via.GetState_StackSizeOnLayer(layer)) * Length.Mil;
    }

    public static double ConvertToMils(this LengthValue lengthValue)
    {
        // Uses the LengthValue unit conversion, so a value in any source unit ends up as a plain
        // count of mils.
        return lengthValue.ConvertTo(LengthUnit.Mils).Value;
    }

    public static int ToPcbCoords(this LengthValue lengthValue)
    {
        // Example: 2.5 mils becomes 25000 coordinates, which is then rounded and clamped into the
        // int range.
        return MilsToCoord(ConvertToMils(lengthValue));
    }

    private static int MilsToCoord(double argM)
    {
        // In-range values round through Convert.ToInt32, which sends halves to the even neighbour
        // (for example 2.5 goes to 2). Out-of-range values clamp to int.MinValue or int.MaxValue.
        // NaN fails every comparison and falls through to 0.
        var realCoord = MilsToRealCoord(argM);
        if (realCoord >= int.MinValue && realCoord <= int.MaxValue)
        {
            return Convert.ToInt32(realCoord);
        }

        if (realCoord < int.MinValue)
        {
            return int.MinValue;
        }

        if (realCoord > int.MaxValue)
        {
            return int.MaxValue;
        }

        return 0;
    }

    private static double MilsToRealCoord(double argM)
    {
        return argM * 10000;
    }

    public static string ToPcbString(this Guid id)
    {
        // Must always be a Upper-case with curly braces.
        return id.ToString("B").ToUpper();
    }

    public static Guid ToGuid(this string s)
    {
        // Throws InvalidCastException for null or unparsable text rather than returning a default
        // value.
        if (!Guid.TryParse(s, out var result))
        {
            throw new InvalidCastException("Invalid GUID string: " + s);
        }

        return result;
    }

    public static double CoordToMils(this int argC)
    {
        // Multiplying by 1.0 forces floating-point division, so 25000 yields 2.5 rather than a
        // truncated 2.
        return argC * 1.0 / 10000;
    }

    public static double CoordToMils(this long argC)
    {
        // Same factor for coordinates held as long.
        return argC * 1.0 / 10000;
    }

    /// <summary>
    ///   Checks whether the rule is a clearance matrix.
    /// </summary>
    /// <param name="rule"> The rule to check. </param>
    /// <returns> True if the rule is a clearance matrix, otherwise false. </returns>
    public static bool IsClearanceMatrix(IPCB_Rule rule)
    {
        // A clearance rule that does not implement IPCB_ClearanceConstraint counts as not being a
        // matrix.
        return rule.GetState_RuleKind() == TRuleKind.eRule_Clearance &&
               rule is IPCB_ClearanceConstraint clearanceConstraint && clearanceConstraint.GetState_IsMatrix();
    }

    public static string GenerateRuleName(RuleType ruleType, HashSet<string> usedNames, string suffix = "")
    {
        return GenerateRuleNameImpl(ruleType, usedNames, suffix) ?? $"{EnumHelper.GetDisplayValue(ruleType)}{suffix}";
    }

    private static string? GenerateRuleNameImpl(RuleType ruleType, HashSet<string> usedNames, string suffix)
    {
        // Tries the bare display name first, then appends the suffix and a counter starting at 1
        // until no used name matches ignoring case. Example: for display name Width, an empty
        // suffix and used names {width, Width_1}, the result is Width_2. The suffix appears only
        // once a clash occurs.
        var defaultName = EnumHelper.GetDisplayValue(ruleType);
        var newName = defaultName;

        var nameCount = 1;
        while (usedNames.Any(x => string.Equals(x, newName, StringComparison.OrdinalIgnoreCase)))
        {
            newName = $"{defaultName}{suffix}_{nameCount}";
            nameCount++;
        }

        return newName;
    }

    public static ScopeType GetClearanceScopeTypeByMatrixItemType(TMatrixItemType type, out bool isClass)
    {
        // Collapses the object and class variants into one scope type and reports the variant
        // through isClass; unknown item types map to PcbAll with isClass false.
        isClass = type is TMatrixItemType.eMatrixItem_Class_Component
            or TMatrixItemType.eMatrixItem_Class_Pad
            or TMatrixItemType.eMatrixItem_Class_NetClass;
        return type switch
        {
            TMatrixItemType.eMatrixItem_Object_Net => ScopeType.PcbNet,
            TMatrixItemType.eMatrixItem_Object_Component => ScopeType.PcbComponent,
            TMatrixItemType.eMatrixItem_Class_Component => ScopeType.PcbComponent,
            TMatrixItemType.eMatrixItem_Object_Pad => ScopeType.PcbPad,
            TMatrixItemType.eMatrixItem_Class_Pad => ScopeType.PcbPad,
            TMatrixItemType.eMatrixItem_Object_NetClass => ScopeType.PcbNetClass,
            TMatrixItemType.eMatrixItem_Class_NetClass => ScopeType.PcbNetClass,
            _ => ScopeType.PcbAll,
        };
    }

    public static TMatrixItemType GetClearanceMatrixItemTypeByScopeType(ScopeType scopeType, bool isClass)
    {
        // Reverses the matrix-to-scope mapping, with isClass choosing the class variant. PcbNet
        // ignores isClass and always maps to the net object, and any other scope type also falls
        // back to the net object.
        return scopeType switch
        {
            ScopeType.PcbNet => TMatrixItemType.eMatrixItem_Object_Net,
            ScopeType.PcbComponent => isClass ? TMatrixItemType.eMatrixItem_Class_Component : TMatrixItemType.eMatrixItem_Object_Component,
            ScopeType.PcbPad => isClass ? TMatrixItemType.eMatrixItem_Class_Pad : TMatrixItemType.eMatrixItem_Object_Pad,
            ScopeType.PcbNetClass => isClass ? TMatrixItemType.eMatrixItem_Class_NetClass : TMatrixItemType.eMatrixItem_Object_NetClass,
            _ => TMatrixItemType.eMatrixItem_Object_Net,
        };
    }

    public static bool IsRoutingNeckDownAvailable()
    {
        // Reads an internal client feature flag and defaults to false when the flag is not set.
        return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Rules.RoutingNeckDown", false);
    }

    public static string GetDocumentName(this IPCB_Board board)
    {
        // Strips the directory and keeps the file name with its extension.
        return System.IO.Path.GetFileName(board.GetState_FileName());
    }

    public static IEnumerable<TGapByLayerInfoKey> KeysToEnumerable(this IPCB_ClearanceGapByLayerConstraintItems items)
    {
        // Lazy: GetCount is read again on every step, so the number of keys yielded follows the
        // collection's count as the loop runs.
        for (var i = 0; i < items.GetCount(); i++)
        {
            yield return items.GetKey(i);
        }
    }

    public static HashSet<TGapByLayerInfoKey> KeysToHashset(this IPCB_ClearanceGapByLayerConstraintItems items)
    {
        // Duplicate keys, if any, collapse into one entry.
        return new HashSet<TGapByLayerInfoKey>(items.KeysToEnumerable());
    }

    public static bool IsSolderMaskZeroExpansion()
    {
        // Same internal flag lookup as the neck-down check, with the same false default.
        return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.SolderMaskZeroExpansion", false);
    }
    #endregion
}
