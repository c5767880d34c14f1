/*
 * Maps board layers and primitives to the comparison model's layer kinds and gathers layers in
 * stack order. Layer stack manager layers are classified by their type identifier string, while
 * PCB layer objects are classified through V7_Layer predicates, with dielectrics refined by their
 * dielectric type. It also supplies small extensions for filtering primitives, reading via spans
 * and adding non-empty parameters.
 */
using TeldeZa.Helpers;
using PCB;
using RT_Comparison.Interfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using System.Collections.Generic;

namespace Melnotro.Importer.PcbObjectModel.Helpers;

internal static class PcbHelper
{
    public static TCMP_LayerKind GetLayerKind(this ILsmSdkLayer2 lsmLayer)
    {
        return GetLayerKindFromGuid(lsmLayer.GetState_TypeId());
    }

    /// <summary>
    /// Compares case-insensitively against one identifier, which GetLayerKindFromGuid also maps to
    /// Conductive.
    /// </summary>
    public static bool IsPlaneLayerTypeGuid(string layerTypeGuid)
    {
        return string.Equals(layerTypeGuid, "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}", System.StringComparison.OrdinalIgnoreCase);
    }

    public static TCMP_LayerKind GetLayerKindFromGuid(string layerTypeGuid)
    {
        // Upper-casing makes the match case-insensitive; a null identifier matches no case and
        // yields Unknown.
        switch (layerTypeGuid?.ToUpperInvariant())
        {
            case "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}":
            case "{31E48829-E750-4C28-95E0-1A8313F0158E}":
            case "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}":
            case "{B0827674-798C-4CF8-807C-8E6C2A11C145}":
                return TCMP_LayerKind.Conductive;
            case "{C7EF040E-8D00-490B-B00C-A7E7823FF174}":
                return TCMP_LayerKind.SilkScreen;
            case "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}":
                return TCMP_LayerKind.PasteMask;
            case "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}":
                return TCMP_LayerKind.SolderMask;
            case "{92B02D5E-8D69-48A8-880E-AC4B77DB099D}":
            case "{56EB1CA5-014A-4387-A43E-1485F44F081E}":
                return TCMP_LayerKind.Dielectric;
            case "{136C62EF-1FA6-4897-AE71-7E797B632B92}":
                return TCMP_LayerKind.Prepreg;
            case "{1A79611A-039D-4D40-A204-53C26C50F8B5}":
                return TCMP_LayerKind.Core;
        }
        return TCMP_LayerKind.Unknown;
    }

    /// <summary>
    /// Checks run in a fixed order, so signal and internal plane layers count as Conductive before
    /// the other layer tests apply.
    /// </summary>
    public static TCMP_LayerKind GetLayerKind(this IPCB_LayerObject pcbLayer)
    {
        V7_Layer v7Layer = new V7_Layer(pcbLayer.V7_LayerID());

        if (v7Layer.IsSignalLayer() || v7Layer.IsInternalPlaneLayer())
        {
            return TCMP_LayerKind.Conductive;
        }
        if (v7Layer.IsOverlayLayer())
        {
            return TCMP_LayerKind.SilkScreen;
        }
        if (v7Layer.IsSolderMaskLayer())
        {
            return TCMP_LayerKind.SolderMask;
        }
        if (v7Layer.IsPasteMaskLayer())
        {
            return TCMP_LayerKind.PasteMask;
        }

        if (v7Layer.IsDielectricLayer())
        {
            // Dielectric layers are split by their dielectric type; any type other than prepreg or
            // core stays the generic Dielectric.
            var dielectricLayer = pcbLayer as IPCB_DielectricLayer;

            switch (dielectricLayer.GetState_DielectricType())
            {
                case TDielectricType.ePrePreg: return TCMP_LayerKind.Prepreg;
                case TDielectricType.eCore: return TCMP_LayerKind.Core;
                default: return TCMP_LayerKind.Dielectric;
            }
        }

        return TCMP_LayerKind.Unknown;
    }

    /// <summary>
    /// Lazily yields every layer of each substack in order, then the mechanical layers; nothing is
    /// read until enumeration starts.
    /// </summary>
    public static IEnumerable<ICMP_Layer> GetAllLayers(this ICMP_Board board)
    {
        ICMP_LayerStack layerStack = board.GetLayerStack();
        for (int i = 0; i < layerStack.GetSubStackCount(); i++)
        {
            var substack = layerStack.GetSubStack(i);
            for (int j = 0; j < substack.GetLayerCount(); j++)
            {
                yield return substack.GetLayer(j);
            }
        }
        for (int i = 0; i < layerStack.GetMechLayerCount(); i++)
        {
            yield return layerStack.GetMechLayer(i);
        }
    }

    /// <summary>
    /// Keepout primitives and primitives on the top or bottom paste layers are skipped.
    /// </summary>
    public static bool NeedToLoad(this RT_PCB.IPCB_Primitive prim)
    {
        var layer = prim.GetState_Layer();
        return !prim.GetState_IsKeepout() && layer != TV6_Layer.eV6_TopPaste && layer != TV6_Layer.eV6_BottomPaste;
    }

    /// <summary>
    /// The start comes from the via's low layer and the end from its high layer.
    /// </summary>
    public static void GetViaLayerIds(this IPCB_Via via, out uint startLayerId, out uint endLayerId)
    {
        startLayerId = via.GetState_LowLayer().ID;
        endLayerId = via.GetState_HighLayer().ID;
    }

    /// <summary>
    /// Null or empty values are not added, but whitespace-only values are.
    /// </summary>
    public static void AddIfNotEmpty(this ICMP_ParameterList paramList, string paramName, string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            paramList.Add(paramName, value);
        }
    }
}
