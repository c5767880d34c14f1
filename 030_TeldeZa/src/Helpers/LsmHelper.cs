/*
 * Static extension helpers for reading and mapping layer stack documents. A caller first gets an
 * ILayerStackDocument, either by loading it from a newly created PCB board with GetNewLsmDocument
 * or by opening it from an existing board. It then walks that document's stacks, layers and via
 * spans through lazy iterators that index the SDK collections by position. Layers are classified
 * by comparing their type-id strings with fixed GUID texts, and the same GUIDs appear in
 * GetLayerTypeName, the Is* checks, GetLayerTypeGuid and GetLayerMapping, so changing one means
 * changing them all. GetLayerMapping turns a stack's layers into TV7_Layer values by counting each
 * layer kind in stack order.
 */
namespace TeldeZa.Helpers;

using Melnotro.Dxp.Protocols.Interfaces;
using Basic;
using PCB;
using Rt_LayerStackManager.Interfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_XLibrariesInterfaces;

public static class LsmHelper
{
    /// <summary>
    /// A property's text read as the type asked for (invariant culture).
    /// </summary>
    public static T GetValueFromString<T>(string value)
    {
        // Parses with the invariant culture, so "1.5" reads as 1.5 whatever the machine's locale
        // is; text that cannot be converted to T makes Convert.ChangeType throw rather than return
        // a default.
        return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The returned document belongs to the caller, but the board created to fill it does not: its
    /// server document is closed again before this returns.
    /// </summary>
    public static ILayerStackDocument GetNewLsmDocument(this IClient client)
    {
        // The layer stack document is created empty here and only gets content from the board's
        // file in the try block below.
        ILayerStackDocument? lsmDocument = EdpHelper.GetLsmServer(client).CreateDocument();

        IPCB_Board? boardFromPcbServer = EdpHelper.CreatePcbBoardWithDocument(client);
        try
        {
            // Loading works from the board's file name rather than the board object, so the board
            // must already have a file behind it.
            lsmDocument.LoadFromPcb(boardFromPcbServer.GetState_FileName());
        }
        finally
        {
            // Runs even when LoadFromPcb throws, so the temporary board document is closed in both
            // cases and any exception still reaches the caller.
            IServerDocument srvDoc = client.GetDocumentByPath(boardFromPcbServer.GetState_FileName());
            client.CloseDocument(srvDoc);
        }

        return lsmDocument;
    }

    public static ILayerStackDocument GetLsmDocumentFromPcb(this IClient client,
        IPCB_Board pcbBoard)
    {
        // Unlike GetNewLsmDocument, this leaves the given board open and opens nothing to close.
        return EdpHelper.GetLsmServer(client).OpenDocumentFromPcb(pcbBoard);
    }

    public static IEnumerable<ILsmSdkLayerStack> GetLayerStacks(this ILayerStackDocument lsmDoc)
    {
        ILsmSdkStackup stackup = lsmDoc.GetState_Stackup();
        ILsmSdkLayerStackCollection stacks = stackup.GetState_Stacks();

        // The iterator is lazy: no stack is read until the caller enumerates, and GetCount is read
        // again on every pass of the loop.
        for (int j = 0; j < stacks.GetCount(); j++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(j);
            yield return stack;
        }
    }

    public static ILsmSdkLayerStack GetLayerStackByName(ILayerStackDocument lsmDoc,
        string stackName)
    {
        // Returns the first stack whose name matches by CommonHelper.SameText; later stacks with
        // the same name are ignored.
        ILsmSdkLayerStack? lsmStack = GetLayerStacks(lsmDoc)
            .Where(s => CommonHelper.SameText(stackName, s.GetState_Name()))
            .FirstOrDefault();

        // A missing name is an error rather than a null result, so callers need not check the
        // return value.
        if (lsmStack is null)
            throw new Exception($"The layer stack \u0022{stackName}\u0022 not found");

        return lsmStack;
    }

    public static ILsmSdkLayerStack GetMainLayerStack(this ILayerStackDocument lsmDoc)
    {
        // The first stack of type eBoardLayerStack is taken as the main one; if none exists the
        // method throws ArgumentNullException instead of returning null.
        ILsmSdkLayerStack? lsmStack = GetLayerStacks(lsmDoc).ToList()
            .Find(s => s.GetState_Type() == TLayerStackType.eBoardLayerStack);

        if (lsmStack is null)
            throw new ArgumentNullException("Main layer stack not found");

        return lsmStack;
    }

    public static IEnumerable<ILsmSdkLayer2> GetLayers(this ILsmSdkLayerStack stack,
        Predicate<ILsmSdkLayer2>? acceptFunc = null)
    {
        ILsmSdkLayerCollection layers = stack.GetState_Layers();
        for (int j = 0, layerCount = layers.GetCount(); j < layerCount; j++)
        {
            ILsmSdkLayer? layer = layers.GetItem(j);
            // Each item is cast with "as", so an item that is not an ILsmSdkLayer2 reaches the
            // predicate and the caller as null.
            if (acceptFunc is null || acceptFunc(layer as ILsmSdkLayer2))
            {
                yield return layer as ILsmSdkLayer2;
            }
        }
    }

    public static IEnumerable<ILsmSdkLayer2> GetLayers(this ILsmSdkLayerStack stack,
        params string[] layerTypeIds)
    {
        ILsmSdkLayerCollection layers = stack.GetState_Layers();
        for (int j = 0, layerCount = layers.GetCount(); j < layerCount; j++)
        {
            ILsmSdkLayer? layer = layers.GetItem(j);
            string stackLayerType = layer.GetState_TypeId();
            // An empty layerTypeIds list means no filter, so calling with no ids yields every
            // layer of the stack; otherwise the type id must match one of the given strings
            // exactly, as Contains compares them ordinally.
            if (layerTypeIds.Length == 0 || layerTypeIds.Contains(stackLayerType))
            {
                yield return layer as ILsmSdkLayer2;
            }
        }
    }

    public static IEnumerable<ILsmSdkLayer2> GetAllLayers(this ILayerStackDocument lsmDoc,
        Predicate<ILsmSdkLayer2>? acceptFunc = null)
    {
        ILsmSdkStackup stackup = lsmDoc.GetState_Stackup();
        ILsmSdkLayerStackCollection stacks = stackup.GetState_Stacks();

        for (int i = 0; i < stacks.GetCount(); i++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(i);
            // The predicate is passed through to each stack's GetLayers, so layers come out stack
            // by stack in stack order.
            foreach (ILsmSdkLayer2 layer in stack.GetLayers(acceptFunc))
            {
                yield return layer;
            }
        }
    }

    public static IEnumerable<ILsmSdkViaSpan> GetViaSpans(this ILsmSdkLayerStack stack,
        bool skipDefault = true, Predicate<ILsmSdkViaSpan>? acceptFunc = null)
    {
        ILsmSdkViaSpanCollection viaSpans = stack.GetState_ViaSpans();
        for (int j = 0, viaSpanCount = viaSpans.GetCount(); j < viaSpanCount; j++)
        {
            ILsmSdkViaSpan vSpan = viaSpans.GetItem(j);
            // Only index 0 can count as the default span, and only when it is a stacked micro-via
            // in a board layer stack; a stacked micro-via at index 1, or in a stack of another
            // type, is always returned.
            bool isDefaultViaSpan = j == 0 &&
                vSpan.GetState_Type() == TLsmSdkViaSpanType.LsmViaSpanType_StackedMicroVia &&
                stack.GetState_Type() == RT_PCB.TLayerStackType.eBoardLayerStack;

            if (skipDefault && isDefaultViaSpan)
                continue;

            // The default-span check runs before the predicate, so with skipDefault true the
            // predicate never sees the default span.
            if (acceptFunc is null || acceptFunc(vSpan))
            {
                yield return vSpan;
            }
        }
    }

    public static string? GetPropertyValueByName(this ILsmSdkLayer2 layer, string propertyName)
    {
        IXLibReadOnlyDictionaryByString properties = layer.GetState_Properties();
        // A missing key gives null, and so does a property that is neither an IXLibValue nor an
        // IXLibLString.
        if (properties.ContainsKey(propertyName))
        {
            IXLibObject property = properties.GetValue(propertyName);
            if (property is IXLibValue valueProperty)
            {
                return valueProperty.GetState_StrVal();
            }
            else if (property is IXLibLString lStringProperty)
            {
                // Localized strings are read with the invariant culture's name as the key, so the
                // result does not depend on the user's language.
                return lStringProperty.GetValue(System.Globalization.CultureInfo.InvariantCulture.ToString());
            }
        }
        return null;
    }

    public static double? GetState_DielectricConstant2(this ILsmSdkLayer2 layer)
    {
        // Gives null both when the property is missing and when its text does not convert to a
        // number, so a caller cannot tell the two cases apart.
        if (MathHelper.TryConvertToDouble(layer.GetPropertyValueByName("DielectricConstant"), out var value))
        {
            return value;
        }

        return null;
    }

    public static double? GetState_LossTangent2(this ILsmSdkLayer2 layer)
    {
        // Same rule as the dielectric constant: a missing or non-numeric LossTangent property both
        // give null.
        if (MathHelper.TryConvertToDouble(layer.GetPropertyValueByName("LossTangent"), out var value))
        {
            return value;
        }

        return null;
    }

    public static ILsmSdkLayer2? FindLayerByGuid(this ILayerStackDocument lsmDoc, string substackGuid,
        string layerGuid)
    {
        // Either id being null or empty ends the search at once with null.
        if (string.IsNullOrEmpty(substackGuid) || string.IsNullOrEmpty(layerGuid))
            return null;

        ILsmSdkLayerStackCollection stacks = lsmDoc.GetState_Stackup().GetState_Stacks();
        for (int i = 0; i < stacks.GetCount(); i++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(i);
            // If the first stack with a matching id lacks the layer, the search goes on into later
            // stacks that carry the same id.
            if (CommonHelper.SameText(stack.GetState_Id(), substackGuid))
            {
                foreach (ILsmSdkLayer2 layer in stack.GetLayers())
                {
                    if (CommonHelper.SameText(layer.GetState_Id(), layerGuid))
                    {
                        return layer;
                    }
                }
            }
        }

        return null;
    }

    public static ILsmSdkLayer2? FindLayerByGuid(this ILsmSdkLayerStack lsmStack, string layerGuid)
    {
        // An empty or null layer id returns null without walking the layers.
        if (string.IsNullOrEmpty(layerGuid))
            return null;

        foreach (ILsmSdkLayer2 layer in lsmStack.GetLayers())
        {
            if (CommonHelper.SameText(layer.GetState_Id(), layerGuid))
            {
                return layer;
            }
        }

        return null;
    }

    public static ILsmSdkLayer2? FindLayerByName(this ILayerStackDocument lsmDoc, string substackGuid,
        string layerName)
    {
        // Unlike FindLayerByGuid, empty arguments are not rejected early; the match is left to
        // CommonHelper.SameText.
        ILsmSdkLayerStackCollection stacks = lsmDoc.GetState_Stackup().GetState_Stacks();
        for (int i = 0; i < stacks.GetCount(); i++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(i);
            if (CommonHelper.SameText(stack.GetState_Id(), substackGuid))
            {
                foreach (ILsmSdkLayer2 layer in stack.GetLayers())
                {
                    if (CommonHelper.SameText(layer.GetState_Name(), layerName))
                    {
                        return layer;
                    }
                }
            }
        }

        return null;
    }

    public static ILsmSdkLayerStack? FindSubstackByGuid(this ILayerStackDocument lsmDoc, string substackGuid)
    {
        ILsmSdkLayerStackCollection stacks = lsmDoc.GetState_Stackup().GetState_Stacks();
        // The first stack whose id matches is returned; null means no stack carries that id.
        for (int i = 0, stackCount = stacks.GetCount(); i < stackCount; i++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(i);
            if (CommonHelper.SameText(stack.GetState_Id(), substackGuid))
            {
                return stack;
            }
        }

        return null;
    }

    public static IEnumerable<ILsmSdkViaSpan> GetViaSpans(this ILayerStackDocument lsmDoc,
        Predicate<ILsmSdkViaSpan> acceptFunc)
    {
        ILsmSdkStackup stackup = lsmDoc.GetState_Stackup();
        ILsmSdkLayerStackCollection stacks = stackup.GetState_Stacks();

        for (int i = 0, stackCount = stacks.GetCount(); i < stackCount; i++)
        {
            ILsmSdkLayerStack stack = stacks.GetItem(i);
            // Each stack's default via span is always dropped here, and the caller's predicate is
            // applied afterwards; a null predicate returns all the remaining spans.
            foreach (ILsmSdkViaSpan viaSpan in stack.GetViaSpans(skipDefault: true, acceptFunc: null))
            {
                if (acceptFunc is null || acceptFunc(viaSpan))
                {
                    yield return viaSpan;
                }
            }
        }
    }

    public static string AsShortString(this TLsmSdkLengthUnit lsmSdkLengthUnit)
    {
        // Any unit not listed maps to an empty string rather than throwing, so appending the
        // result to a number never fails.
        return lsmSdkLengthUnit switch
        {
            TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil => "mil",
            TLsmSdkLengthUnit.LsmSdkLengthUnit_Inch => "inch",
            TLsmSdkLengthUnit.LsmSdkLengthUnit_Millimeter => "mm",
            TLsmSdkLengthUnit.LsmSdkLengthUnit_Centimeter => "cm",
            TLsmSdkLengthUnit.LsmSdkLengthUnit_Meter => "m",
            _ => string.Empty,
        };
    }

    public static string AsShortString(this TLsmSdkMassUnit lsmSdkMassUnit)
    {
        // Unlisted mass units give an empty string, as for length units above.
        return lsmSdkMassUnit switch
        {
            TLsmSdkMassUnit.LsmSdkMassUnit_Gram => "g",
            TLsmSdkMassUnit.LsmSdkMassUnit_Kilogram => "kg",
            TLsmSdkMassUnit.LsmSdkMassUnit_Pound => "lb",
            TLsmSdkMassUnit.LsmSdkMassUnit_Ounce => "oz",
            TLsmSdkMassUnit.LsmSdkMassUnit_Milligram => "mg",
            TLsmSdkMassUnit.LsmSdkMassUnit_Microgram => "ug",
            TLsmSdkMassUnit.LsmSdkMassUnit_Nanogram => "ng",
            _ => string.Empty,
        };
    }

    public static string GetLayerTypeName(this string layerTypeId)
    {
        // The id is upper-cased before matching, so lower-case GUID text still matches; a null id
        // falls through to "Unknown", because the discard arm also matches null.
        return layerTypeId?.ToUpper() switch
        {
            "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}" or "{31E48829-E750-4C28-95E0-1A8313F0158E}" => "Signal",
            "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}" => "Plane",
            "{C7EF040E-8D00-490B-B00C-A7E7823FF174}" => "Overlay",
            "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}" => "PasteMask",
            "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}" => "SolderMask",
            "{92B02D5E-8D69-48A8-880E-AC4B77DB099D}" or "{8590CC63-42D8-48CB-8307-72991910BCC9}" or
            "{56EB1CA5-014A-4387-A43E-1485F44F081E}" => "Dielectric",
            "{136C62EF-1FA6-4897-AE71-7E797B632B92}" => "Core",
            "{1A79611A-039D-4D40-A204-53C26C50F8B5}" => "Prepreg",
            "{8DE65238-89ED-47C5-BBF8-0F6F02D1899C}" => "Coverlay",
            "{448F9952-79BA-41D8-A8F4-4713EE7A3828}" => "Adhesive",
            "{9FD889FA-C97A-401C-A066-E5F746678381}" => "Stiffener",
            _ => "Unknown"
        };
    }

    public static bool IsPasteMask(this ILsmSdkLayer2 lsmLayer)
    {
        // A layer counts as a paste mask only when its type id matches this one GUID.
        return CommonHelper.SameText(lsmLayer.GetState_TypeId(), "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}");
    }

    public static bool IsSolderMask(this ILsmSdkLayer2 lsmLayer)
    {
        return CommonHelper.SameText(lsmLayer.GetState_TypeId(), "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}");
    }

    public static bool IsElectrical(this ILsmSdkLayer2 lsmLayer)
    {
        string layerTypeId = lsmLayer.GetState_TypeId();
        // The first two GUIDs are the ones GetLayerTypeName calls Signal and Plane; a layer
        // matching any of the three counts as electrical.
        return CommonHelper.SameText(layerTypeId, "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}") ||
            CommonHelper.SameText(layerTypeId, "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}") ||
            CommonHelper.SameText(layerTypeId, "{C558FE3F-D914-4761-9D82-A12591CEB133}");
    }

    public static bool IsDielectric(this ILsmSdkLayer2 lsmLayer)
    {
        string layerTypeId = lsmLayer.GetState_TypeId();
        // These four ids are the ones GetLayerTypeName names Dielectric, Dielectric, Prepreg and
        // Core; the other ids it calls Dielectric are not checked here.
        return CommonHelper.SameText(layerTypeId, "{56EB1CA5-014A-4387-A43E-1485F44F081E}") ||
            CommonHelper.SameText(layerTypeId, "{92B02D5E-8D69-48A8-880E-AC4B77DB099D}") ||
            CommonHelper.SameText(layerTypeId, "{1A79611A-039D-4D40-A204-53C26C50F8B5}") ||
            CommonHelper.SameText(layerTypeId, "{136C62EF-1FA6-4897-AE71-7E797B632B92}");
    }

    public static string? GetMaterialName(this ILsmSdkLayer2 lsmLayer)
    {
        string? result = null;

        // The checks run in a fixed order: paste mask, then dielectric, then electrical; a layer
        // that matches none of them, such as an overlay, yields null.
        if (lsmLayer.IsPasteMask())
        {
            result = "solder";
        }
        else if (lsmLayer.IsDielectric())
        {
            string? term = lsmLayer?.GetState_MaterialName();
            // A dielectric's own material name wins when it is not empty; otherwise a fixed
            // fallback name is used.
            if (!string.IsNullOrEmpty(term))
            {
                result = term;
            }
            else
            {
                result = lsmLayer.IsSolderMask() ? "SolderMask" : "FR4_epoxy";
            }
        }
        else if (lsmLayer.IsElectrical())
        {
            // Signal and plane layers are both reported as copper.
            result = "copper";
        }
        return result;
    }

    public static string? GetLayerTypeGuid(this IPCB_LayerObject pcbLayer)
    {
        // The board layer is classified through its V7 layer id, and the first check that succeeds
        // decides the GUID, so the order of these checks matters for any id that passes more than
        // one.
        var layer = new V7_Layer(pcbLayer.V7_LayerID());
        if (layer.IsSignalLayer())
            return "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}";

        if (layer.IsInternalPlaneLayer())
            return "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}";

        if (layer.IsOverlayLayer())
            return "{C7EF040E-8D00-490B-B00C-A7E7823FF174}";

        if (layer.IsSolderMaskLayer())
            return "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}";

        if (layer.IsPasteMaskLayer())
            return "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}";

        if (layer.IsDielectricLayer())
        {
            // The ! assumes every layer that passes IsDielectricLayer is an IPCB_DielectricLayer;
            // any dielectric type other than core or prepreg maps to the generic dielectric GUID.
            switch ((pcbLayer as IPCB_DielectricLayer)!.GetState_DielectricType())
            {
                case TDielectricType.eCore:
                    return "{136C62EF-1FA6-4897-AE71-7E797B632B92}";
                case TDielectricType.ePrePreg:
                    return "{1A79611A-039D-4D40-A204-53C26C50F8B5}";
                default:
                    return "{56EB1CA5-014A-4387-A43E-1485F44F081E}";
            }
        }

        // Layer kinds with no GUID here, which includes every layer that passes none of the checks
        // above, give null.
        return null;
    }

    public static string GetFullName(this ILsmSdkLayer2 layer)
    {
        // A stack named "Board" holding layer "Top" gives "Board-Top"; a layer with no parent
        // stack gives just its own name.
        ILsmSdkLayerStack? lsmStack = layer.GetState_ParentStack();

        if (lsmStack is not null)
            return $"{lsmStack.GetState_Name()}-{layer.GetState_Name()}";

        return layer.GetState_Name();
    }

    public static List<ILsmSdkLayer2> ToList(this ILsmSdkLayerCollection layers)
    {
        // Unlike the lazy GetLayers, this reads the whole collection at once, and items that are
        // not ILsmSdkLayer2 become null entries, so the list length always equals GetCount.
        List<ILsmSdkLayer2> lsmLayers = new List<ILsmSdkLayer2>();
        for (int j = 0; j < layers.GetCount(); j++)
        {
            var item = layers.GetItem(j) as ILsmSdkLayer2;
            lsmLayers.Add(item);
        }
        return lsmLayers;
    }

    public static TV7_Layer DielectricLayer(ulong argIndex)
    {
        TV7_Layer layer = new TV7_Layer();
        // Only indexes 1 to 65535 get that ID and the flag value; 0 or 70000, for example, give a
        // layer whose ID is 0 and whose flags keep their default value.
        if (argIndex > 0 && argIndex <= 65535)
        {
            layer.ID = (uint)argIndex;
            layer.Flags = 513;
        }
        else
        {
            layer.ID = 0u;
        }

        return layer;
    }

    public static Dictionary<ILsmSdkLayer2, TV7_Layer> GetLayerMapping(ILsmSdkLayerStack layerStack)
    {
        var layerMapping = new Dictionary<ILsmSdkLayer2, TV7_Layer>();
        // This sequence is lazy, so each Where below and the final loop read the stack's layers
        // anew.
        var layers = layerStack.GetLayers();

        TV6_Layer v6Layer = TV6_Layer.eV6_NoLayer;

        // Signal layers
        var signalLayers = layers.Where(l =>
            CommonHelper.SameText(l.GetState_TypeId(), "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}")).ToList();

        for (int i = 0; i < signalLayers.Count; i++)
        {
            // Signal layers are numbered in stack order: the first is top, the last is bottom, and
            // the ones between count up from value 2. With four signal layers, i=1 and i=2 give
            // the enum values 2 and 3, and i=3 gives bottom. Index 0 is tested first, so a lone
            // signal layer becomes top; from i=30 on, every middle layer is eV6_MidLayer30.
            if (i == 0)
                v6Layer = TV6_Layer.eV6_TopLayer;
            else if (i == signalLayers.Count - 1)
                v6Layer = TV6_Layer.eV6_BottomLayer;
            else
                v6Layer = i - 1 < 29 ? (TV6_Layer)(2 + (i - 1)) : TV6_Layer.eV6_MidLayer30;

            layerMapping.Add(signalLayers[i], v6Layer.ToV7_Layer());
        }

        // Plane layers
        var planeLayers = layers.Where(l =>
            CommonHelper.SameText(l.GetState_TypeId(),
            "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}")).ToList();

        for (int i = 0; i < planeLayers.Count; i++)
        {
            // Planes count up from enum value 39, so i=0 gives 39 and i=14 gives 53; the 16th
            // plane and every later one share eV6_InternalPlane16.
            v6Layer = i < 15 ? (TV6_Layer)(39 + i) : TV6_Layer.eV6_InternalPlane16;
            layerMapping.Add(planeLayers[i], v6Layer.ToV7_Layer());
        }

        // SolderMask Layers
        var solderMasks = layers.Where(l =>
            CommonHelper.SameText(l.GetState_TypeId(),
            "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}")).ToList();

        for (int i = 0; i < solderMasks.Count; i++)
        {
            // The first solder mask in stack order is top and every later one is bottom; overlays
            // below follow the same rule.
            v6Layer = i == 0 ? TV6_Layer.eV6_TopSolder : TV6_Layer.eV6_BottomSolder;
            layerMapping.Add(solderMasks[i], v6Layer.ToV7_Layer());
        }

        // Overlays
        var overlays = layers.Where(l =>
            CommonHelper.SameText(l.GetState_TypeId(),
            "{C7EF040E-8D00-490B-B00C-A7E7823FF174}")).ToList();

        for (int i = 0; i < overlays.Count; i++)
        {
            v6Layer = i == 0 ? TV6_Layer.eV6_TopOverlay : TV6_Layer.eV6_BottomOverlay;
            layerMapping.Add(overlays[i], v6Layer.ToV7_Layer());
        }

        // dielectrics
        var dielectrics = layers.Where(l =>
            CommonHelper.SameText(l.GetState_TypeId(), "{56EB1CA5-014A-4387-A43E-1485F44F081E}") ||
            CommonHelper.SameText(l.GetState_TypeId(), "{1A79611A-039D-4D40-A204-53C26C50F8B5}") ||
            CommonHelper.SameText(l.GetState_TypeId(), "{136C62EF-1FA6-4897-AE71-7E797B632B92}")).ToList();

        for (int i = 0; i < dielectrics.Count; i++)
        {
            // Dielectrics are numbered from 1 in stack order, matching the accepted range of
            // DielectricLayer. The first gets ID 1, the second ID 2, and so on.
            layerMapping.Add(dielectrics[i], DielectricLayer((ulong)(i + 1)));
        }

        // Layers of any type not handled above, such as paste masks, are still put in the map,
        // with the no-layer value, so every layer of the stack has an entry.
        foreach (var layer in layers)
        {
            if (!layerMapping.ContainsKey(layer))
                layerMapping.Add(layer, TV6_Layer.eV6_NoLayer.ToV7_Layer());
        }

        return layerMapping;
    }

    public static TLsmSdkViaSpanType ToLsmViaSpanType(this TDrillLayerPairType drillType)
    {
        // Only blind vias map to a type of their own; every other drill pair type becomes a
        // stacked micro-via.
        switch (drillType)
        {
            case TDrillLayerPairType.BlindVia:
                return TLsmSdkViaSpanType.LsmViaSpanType_BlindVia;

            default:
                return TLsmSdkViaSpanType.LsmViaSpanType_StackedMicroVia;
        }
    }
}
