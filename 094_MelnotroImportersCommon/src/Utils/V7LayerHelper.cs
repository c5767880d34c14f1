using Basic;
using PCB;
using RT_PCB;

namespace Melnotro.Importers.Common.Utils;

public static partial class V7LayerHelper
{
    public static V7_Layer MaxMechancialLayer()
    {
        // 255 is the mechanical layer number used as the upper bound.
        return V7_Layer.MechanicalLayer(255);
    }
    
    public static TV7_Layer ToTV7(this TV6_Layer tv6_layer)
    {
        return V7_Layer.V6ToV7(tv6_layer);
    }
    
    public static TV7_Layer ToTV7(this V7_Layer layer)
    {
        return ((V7_LayerBase)layer).Data;
    }
    
    public static V7_Layer ToV7(this TLayerConstant layer)
    {
        return new V7_Layer(layer);
    }

    public static TV7_Layer ToTV7(this TLayerConstant layer)
    {
        return new V7_Layer(layer).ToTV7();
    }
    
    public static TV6_Layer ToTV6(this TLayerPartition layer)
    {
        return new V7_Layer(layer).ToTV6();
    }
    
    public static TV7_Layer ToTV7(this TLayerPartition layer)
    {
        return new V7_Layer(layer).ToTV7();
    }

    public static V7_Layer ToV7(this TLayerPartition layer)
    {
        return new V7_Layer(layer);
    }
    
    public static V7_Layer ToV7(this TV6_Layer layer)
    {
        return new V7_Layer(layer);
    }

    public static V7_Layer ToV7(this TV7_Layer layer)
    {
        return new V7_Layer(layer);
    }
    

    public static TLayerPartition ToLayerPartition(this TV7_Layer layer)
    {
        return layer.ToV7().LayerPartition();
    }


    public static TV6_Layer ToTV6(this TV7_Layer layer)
    {
        return V7_Layer.V7ToV6(layer);
    }

    public static TV6_Layer ToTV6(this V7_Layer layer)
    {
        return V7_Layer.V7ToV6(layer.ToTV7());
    }

    public static String ToDisplayString(this TV7_Layer layer)
    {
        return layer.ToV7().ToString();
    }

    /// <summary>
    /// Any partition without a case, and unknown values, map to "NoLayer".
    /// </summary>
    static String LayerPartitionToConciseString(TLayerPartition l)
    {
        String layer = "NoLayer";
        switch (l)
        {
            case TLayerPartition.eTopLayer:
                layer = "TopLayer";
                break;
            case TLayerPartition.eMidLayer:
                layer = "MidLayer";
                break;
            case TLayerPartition.eBottomLayer:
                layer = "BottomLayer";
                break;
            case TLayerPartition.eTopOverlay:
                layer = "TopOverlay";
                break;
            case TLayerPartition.eBottomOverlay:
                layer = "BottomOverlay";
                break;
            case TLayerPartition.eTopPaste:
                layer = "TopPaste";
                break;
            case TLayerPartition.eBottomPaste:
                layer = "BottomPaste";
                break;
            case TLayerPartition.eTopSolder:
                layer = "TopSolder";
                break;
            case TLayerPartition.eBottomSolder:
                layer = "BottomSolder";
                break;
            case TLayerPartition.eInternalPlane:
                layer = "InternalPlane";
                break;
            case TLayerPartition.eDrillGuide:
                layer = "DrillGuide";
                break;
            case TLayerPartition.eKeepOutLayer:
                layer = "KeepOutLayer";
                break;
            case TLayerPartition.eMechanicalLayer:
                layer = "Mechanical";
                break;
            case TLayerPartition.eDrillDrawing:
                layer = "DrillDrawing";
                break;
            case TLayerPartition.eMultiLayer:
                layer = "MultiLayer";
                break;
            case TLayerPartition.eConnectLayer:
                layer = "ConnectLayer";
                break;
            case TLayerPartition.eBackGroundLayer:
                layer = "BackGroundLayer";
                break;
            case TLayerPartition.eDRCErrorLayer:
                layer = "DRCErrorLayer";
                break;
            case TLayerPartition.eDRCDetailLayer:
                layer = "DRCDetailLayer";
                break;
            case TLayerPartition.eHighlightLayer:
                layer = "HighlightLayer";
                break;
            case TLayerPartition.eGridColor1:
                layer = "GridColor1";
                break;
            case TLayerPartition.eGridColor10:
                layer = "GridColor10";
                break;
            case TLayerPartition.ePadHoleLayer:
                layer = "PadHoleLayer";
                break;
            case TLayerPartition.eViaHoleLayer:
                layer = "ViaHoleLayer";
                break;
            case TLayerPartition.eTopPadMaster:
                layer = "TopPadMaster";
                break;
            case TLayerPartition.eBottomPadMaster:
                layer = "BottomPadMaster";
                break;
            case TLayerPartition.eDielectric:
                layer = "DielectricLayer";
                break;
            case TLayerPartition.eTopCoverlayOutlineLayer:
                layer = "TopCoverlayOutlineLayer";
                break;
            case TLayerPartition.eBottomCoverlayOutlineLayer:
                layer = "BottomCoverlayOutlineLayer";
                break;
        }
        return layer;
    }

    /// <summary>
    /// Uses the same base names as ToConciseString, so the two map names both ways; no family names
    /// are passed.
    /// </summary>
    public static V7_Layer CreateV7LayerFromConciseString(string s)
    {
        return StringToLayer(
            s,
            LayerPartitionToConciseString,
            null);
    }        

    public static String ToConciseString(this V7_Layer layer)
    {
         // With null family names, family layers give an empty string.
         return LayerToString(layer, LayerPartitionToConciseString, null);
    }

    /// <summary>
    /// Function converting RT_PCB.TLayerPartitionSet to a RT_PCB.TV6_LayerSet.
    /// </summary>
    /// <param name="set">Set of TLayerPartitions to convert to Tv6_Layers</param>
    /// <returns>Returns a TV6_LayerSet with Tv6_Layers corresponding to the TLayerPartitions in the input TLayerPartitionSet. </returns>
    public static TV6_LayerSet ToTV6Set(this TLayerPartitionSet set)
    {
        // Each partition is converted on its own through a V7_Layer, so the set keeps the order of
        // GetValues.
        return new TV6_LayerSet(set.GetValues().Select(x => x.ToTV6()).ToArray() );
    }

    public static TMechanicalLayerToKindItem CreateMechanicalLayerToKindItem(
        V7_Layer aDLayer,
        TMechanicalLayerKind mechanicalLayerKind)
    {
        return new TMechanicalLayerToKindItem
        {
            Layer = aDLayer.ToTV7(),
            Kind = mechanicalLayerKind
        };
    }

    /// <summary>
    /// Layer to String.
    /// </summary>
    /// <param name="layer">In.</param>
    /// <returns>String.</returns>
    static String LayerToString(
        V7_Layer layer,
        Func<TLayerPartition, String> baseNames,
        Func<TLayerConstant, String> familyNames)
    {
        String stackCount = "";
        // A family layer with no family-name function, or of no listed family, gives an empty
        // string.
        if (layer.IsFamilyLayer())
        {
            if (familyNames != null)
            {
                // The order matters when a layer belongs to more than one family: the first
                // matching check picks the name.
                if (layer.IsElectricalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_ElectricalLayers);
                }
                else if (layer.IsDielectricLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_DielectricLayers);
                }
                else if (layer.IsMechanicalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_MechanicalLayers);
                }
                else if (layer.IsInternalPlaneLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_InternalPlanes);
                }
                else if (layer.IsSignalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_SignalLayers);
                }
                else if (layer.IsAllLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_All);
                }
                else if (layer.IsMidLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.Layer_MidLayers);
                }
            }
        }
        else
        {
            if (layer.IsCoverlayOutlineTopLayer())
            {
                stackCount = baseNames(TLayerPartition.eTopCoverlayOutlineLayer) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
            }
            else if (layer.IsCoverlayOutlineBottomLayer())
            {
                stackCount = baseNames(TLayerPartition.eBottomCoverlayOutlineLayer) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
            }
            else if (layer.IsMechanicalLayer())
            {
                stackCount = baseNames(TLayerPartition.eMechanicalLayer) + layer.Number().ToString();
            }
            else if (layer.IsDielectricLayer() && !layer.IsSolderMaskLayer()) // soldermasks don't have the dielectric base names
            {
                stackCount = baseNames(TLayerPartition.eDielectric) + layer.Number().ToString();
            }
            else if (layer.IsMidLayer())
            {
                // Number minus one, e.g. a mid layer whose Number is 2 is named MidLayer1.
                stackCount = baseNames(TLayerPartition.eMidLayer) + (layer.Number() - 1).ToString();
            }
            else if (layer.IsInternalPlaneLayer())
            {
                stackCount = baseNames(TLayerPartition.eInternalPlane) + layer.Number().ToString();
            }
            else
            {
                stackCount = baseNames(layer.LayerPartition());
            }
        }

        var result = stackCount;
        return result;
    }
    
    /// <summary>
    /// Only writes index when parsing succeeds; a bare prefix with no digits is rejected first.
    /// </summary>
    static bool GetString_PrefixAndIndex(String str, String prefix, ref int index)
    {
        return StringStartsWithButNotEqual(str, prefix) && Int32.TryParse(str.Substring(prefix.Length), out index);
    }

    static bool StringStartsWithButNotEqual(String aString, String subString)
    {
        // Equal length is rejected, so the prefix alone never counts as a match.
        if (aString.Length <= subString.Length)
            return false;
        return aString.StartsWith(subString, StringComparison.InvariantCultureIgnoreCase);
    }
}
