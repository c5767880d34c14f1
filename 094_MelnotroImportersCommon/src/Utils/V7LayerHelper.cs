/*
 * Converts PCB layers between the TV6_Layer, TV7_Layer, TLayerPartition and TLayerConstant forms,
 * and every conversion passes through V7_Layer: its constructors, its Data, or its static V6ToV7
 * and V7ToV6. It also builds short text names for layers in two steps. LayerToString picks the
 * partition and, for numbered layers, appends a number, while LayerPartitionToConciseString turns
 * the partition into a base name. CreateV7LayerFromConciseString passes that same base-name
 * function to EDP.RtPcbUtils.StringToLayer, so writing and reading both depend on its strings.
 */
using Basic;
using PCB;
using RT_PCB;

namespace Melnotro.Importers.Common.Utils;

public static partial class V7LayerHelper
{
    public static V7_Layer MaxMechancialLayer()
    {
        return V7_Layer.MechanicalLayer(255);
    }
    
    public static TV7_Layer ToTV7(this TV6_Layer tv6_layer)
    {
        return V7_Layer.V6ToV7(tv6_layer);
    }
    
    /// <summary>
    /// Reads the raw TV7_Layer through the V7_LayerBase view of the wrapper; the TLayerConstant and
    /// TLayerPartition overloads wrap first and then end here.
    /// </summary>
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
    

    /// <summary>
    /// Wraps the raw layer first, because the partition lookup is a method of V7_Layer.
    /// </summary>
    public static TLayerPartition ToLayerPartition(this TV7_Layer layer)
    {
        return layer.ToV7().LayerPartition();
    }


    public static TV6_Layer ToTV6(this TV7_Layer layer)
    {
        return V7_Layer.V7ToV6(layer);
    }

    /// <summary>
    /// Goes to the raw TV7 form first, since V7ToV6 takes a TV7_Layer and not the wrapper.
    /// </summary>
    public static TV6_Layer ToTV6(this V7_Layer layer)
    {
        return V7_Layer.V7ToV6(layer.ToTV7());
    }

    /// <summary>
    /// Uses V7_Layer.ToString, not the concise names built below.
    /// </summary>
    public static String ToDisplayString(this TV7_Layer layer)
    {
        return layer.ToV7().ToString();
    }

    /// <summary>
    /// Maps a partition to its base name for concise layer strings, and any partition not listed
    /// gives "NoLayer". Numbered layers get their number added by LayerToString, so
    /// eMechanicalLayers becomes "Mechanical" here and "Mechanical3" there.
    /// </summary>
    static String LayerPartitionToConciseString(TLayerPartition l)
    {
        String layer = "NoLayer";
        switch (l)
        {
            case TLayerPartition.eV7_TopLayer:
                layer = "TopLayer";
                break;
            case TLayerPartition.eMidLayers:
                layer = "MidLayer";
                break;
            case TLayerPartition.eV7_BottomLayer:
                layer = "BottomLayer";
                break;
            case TLayerPartition.eV7_TopOverlay:
                layer = "TopOverlay";
                break;
            case TLayerPartition.eV7_BottomOverlay:
                layer = "BottomOverlay";
                break;
            case TLayerPartition.eV7_TopPaste:
                layer = "TopPaste";
                break;
            case TLayerPartition.eV7_BottomPaste:
                layer = "BottomPaste";
                break;
            case TLayerPartition.eV7_TopSolder:
                layer = "TopSolder";
                break;
            case TLayerPartition.eV7_BottomSolder:
                layer = "BottomSolder";
                break;
            case TLayerPartition.eInternalPlaneLayers:
                layer = "InternalPlane";
                break;
            case TLayerPartition.eV7_DrillGuide:
                layer = "DrillGuide";
                break;
            case TLayerPartition.eV7_KeepOutLayer:
                layer = "KeepOutLayer";
                break;
            case TLayerPartition.eMechanicalLayers:
                layer = "Mechanical";
                break;
            case TLayerPartition.eV7_DrillDrawing:
                layer = "DrillDrawing";
                break;
            case TLayerPartition.eV7_MultiLayer:
                layer = "MultiLayer";
                break;
            case TLayerPartition.eV7_ConnectLayer:
                layer = "ConnectLayer";
                break;
            case TLayerPartition.eV7_BackGroundLayer:
                layer = "BackGroundLayer";
                break;
            case TLayerPartition.eV7_DRCErrorLayer:
                layer = "DRCErrorLayer";
                break;
            case TLayerPartition.eV7_DRCDetailLayer:
                layer = "DRCDetailLayer";
                break;
            case TLayerPartition.eV7_HighlightLayer:
                layer = "HighlightLayer";
                break;
            case TLayerPartition.eV7_GridColor1:
                layer = "GridColor1";
                break;
            case TLayerPartition.eV7_GridColor10:
                layer = "GridColor10";
                break;
            case TLayerPartition.eV7_PadHoleLayer:
                layer = "PadHoleLayer";
                break;
            case TLayerPartition.eV7_ViaHoleLayer:
                layer = "ViaHoleLayer";
                break;
            // Some names here differ from the enum names, for example "TopPadMaster" and
            // "DielectricLayer", so they can't be derived from the enum.
            case TLayerPartition.eV7_TopPadMasterPlot:
                layer = "TopPadMaster";
                break;
            case TLayerPartition.eV7_BottomPadMasterPlot:
                layer = "BottomPadMaster";
                break;
            case TLayerPartition.eMidDielectricLayers:
                layer = "DielectricLayer";
                break;
            case TLayerPartition.eTopCoverlayOutlineLayers:
                layer = "TopCoverlayOutlineLayer";
                break;
            case TLayerPartition.eBottomCoverlayOutlineLayers:
                layer = "BottomCoverlayOutlineLayer";
                break;
        }
        return layer;
    }

    /// <summary>
    /// Passes the same base-name function used for writing and null for family names, so the
    /// accepted strings depend on LayerPartitionToConciseString.
    /// </summary>
    public static V7_Layer CreateV7LayerFromConciseString(string s)
    {
        return EDP.RtPcbUtils.StringToLayer(
            s,
            LayerPartitionToConciseString,
            null);
    }        

    /// <summary>
    /// Passes null for family names, so a family layer gives an empty string.
    /// </summary>
    public static String ToConciseString(this V7_Layer layer)
    {
         return LayerToString(layer, LayerPartitionToConciseString, null);
    }

    /// <summary>
    /// Function converting RT_PCB.TLayerPartitionSet to a RT_PCB.TV6_LayerSet.
    /// </summary>
    /// <param name="set">Set of TLayerPartitions to convert to Tv6_Layers</param>
    /// <returns>Returns a TV6_LayerSet with Tv6_Layers corresponding to the TLayerPartitions in the input TLayerPartitionSet. </returns>
    public static RT_PCB.TV6_LayerSet ToTV6Set(this RT_PCB.TLayerPartitionSet set)
    {
        // Converts each partition in the set on its own through a V7_Layer wrapper and builds a
        // new TV6_LayerSet from the results.
        return new RT_PCB.TV6_LayerSet(set.GetValues().Select(x => x.ToTV6()).ToArray() );
    }

    public static TMechanicalLayerToKindItem CreateMechanicalLayerToKindItem(
        V7_Layer aDLayer,
        TMechanicalLayerKind mechanicalLayerKind)
    {
        // Stores the layer in its raw TV7_Layer form.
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
        // Starts empty, so a family layer with no familyNames function, or one that matches none
        // of the family checks, returns "".
        String stackCount = "";
        if (layer.IsFamilyLayer())
        {
            if (familyNames != null)
            {
                if (layer.IsElectricalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cElectricalLayers);
                }
                else if (layer.IsDielectricLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cDielectricLayers);
                }
                else if (layer.IsMechanicalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cMechanicalLayers);
                }
                else if (layer.IsInternalPlaneLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cInternalPlaneLayers);
                }
                else if (layer.IsSignalLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cSignalLayers);
                }
                else if (layer.IsAllLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cAllLayers);
                }
                else if (layer.IsMidLayerFamily())
                {
                    stackCount = familyNames(TLayerConstant.cV7_MidLayers);
                }
            }
        }
        else
        {
            // The first check that matches wins, so a layer that passes several checks takes the
            // earliest name. A dielectric solder mask skips the dielectric branch and, unless a
            // later check matches, gets its partition's plain name in the final else.
            if (layer.IsCoverlayOutlineTopLayer())
            {
                // Turns the zero-based substack index into a one-based number: index 0 gives
                // "TopCoverlayOutlineLayer1".
                stackCount = baseNames(TLayerPartition.eTopCoverlayOutlineLayers) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
            }
            else if (layer.IsCoverlayOutlineBottomLayer())
            {
                stackCount = baseNames(TLayerPartition.eBottomCoverlayOutlineLayers) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
            }
            else if (layer.IsMechanicalLayer())
            {
                // Mechanical layers keep their number: Number() 3 gives "Mechanical3".
                stackCount = baseNames(TLayerPartition.eMechanicalLayers) + layer.Number().ToString();
            }
            else if (layer.IsDielectricLayer() && !layer.IsSolderMaskLayer()) // soldermasks don't have the dielectric base names
            {
                stackCount = baseNames(TLayerPartition.eMidDielectricLayers) + layer.Number().ToString();
            }
            else if (layer.IsMidLayer())
            {
                // Mid layers are shifted down by one, so Number() 2 gives "MidLayer1", while
                // mechanical, dielectric and plane layers use Number() unchanged.
                stackCount = baseNames(TLayerPartition.eMidLayers) + (layer.Number() - 1).ToString();
            }
            else if (layer.IsInternalPlaneLayer())
            {
                stackCount = baseNames(TLayerPartition.eInternalPlaneLayers) + layer.Number().ToString();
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
    /// True when str starts with the prefix, case ignored, followed by text that parses as Int32:
    /// "Mechanical12" with prefix "Mechanical" sets index to 12. If the prefix test fails, index
    /// keeps its old value. If only the parse fails, as for "MechanicalX", TryParse writes 0 into
    /// index.
    /// </summary>
    static bool GetString_PrefixAndIndex(String str, String prefix, ref int index)
    {
        return StringStartsWithButNotEqual(str, prefix) && Int32.TryParse(str.Substring(prefix.Length), out index);
    }

    /// <summary>
    /// The length check first rejects a string that equals the prefix or is shorter than it. Only
    /// then is the prefix compared, ignoring case under the invariant culture.
    /// </summary>
    static bool StringStartsWithButNotEqual(String aString, String subString)
    {
        if (aString.Length <= subString.Length)
            return false;
        return aString.StartsWith(subString, StringComparison.InvariantCultureIgnoreCase);
    }
}
