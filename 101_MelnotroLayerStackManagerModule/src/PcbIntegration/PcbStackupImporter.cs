/*
 * Builds StackupDocumentData from a board's master layer stack, and can separately list the via
 * spans that the board's vias use. Import gathers the board stack and its sub-stacks, then walks
 * the master stack's physical layers once per stack. Each stack gets its own LayerData for every
 * layer whose type GetLayerTypeId finds and the type metadata source knows. Along the way, Import
 * fills a PcbToLsmStackupMapping that ties board layers and stacks to the created data. Drill
 * pairs go to the board stack, and both paths take via span kinds from GetViaSpanType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration;

/// <summary>
/// Reads a board's layer stack into stackup document data: the master stack's physical layers (top
/// to bottom, with their ids, names, types and the properties the exporter writes back), the
/// board's stack and sub-stacks (a layer is enabled in a sub-stack that holds it), and on request
/// the drill pairs as via and back-drill spans and the impedance profiles. Layer types come from
/// the layer kind; a type the schema does not know is left out with its layer.
/// </summary>
internal class PcbStackupImporter
{
    public PcbStackupImporter(IPCB_Board4 pcbBoard, ITypeMetadataSource typeMetadataSource)
    {
        PcbBoard = pcbBoard;
        TypeMetadataSource = typeMetadataSource;
    }

    private IPCB_Board4 PcbBoard { get; }

    private ITypeMetadataSource TypeMetadataSource { get; }

    /// <summary>
    /// Imports everything, drill pairs and impedance profiles included, and discards the mapping.
    /// </summary>
    public StackupDocumentData Import() =>
        Import(new ImportSettings { ImportDrillPairs = true, ImportImpedanceProfiles = true }, out _);

    public StackupDocumentData Import(ImportSettings settings, out PcbToLsmStackupMapping mapping)
    {
        mapping = new PcbToLsmStackupMapping();
        // The sub-stack, physical layer and impedance profile calls below need
        // IPCB_MasterLayerStack2, so a master stack without that interface ends the import with an
        // exception.
        var masterStack = PcbBoard.GetState_MasterStack() as IPCB_MasterLayerStack2
                          ?? throw new Exception("IPCB_MasterLayerStack2 interface is not supported");

        var document = new StackupDocumentData
        {
            DocumentId = Guid.NewGuid(),
            Version = Const.CurrentContextVersion,
            Stackup = new StackupData
            {
                Type = masterStack.HasPrintedElectronicLayers() ? StackupType.Core : StackupType.Multilayer
            }
        };

        var boardStack = PcbBoard.GetState_LayerStack();
        // The board stack goes first, and ImportDrillPairs relies on that when it takes the first
        // imported stack.
        var pcbStacks = new List<IPCB_LayerStack> { boardStack };
        for (int i = 0; i < masterStack.SubstackCount(); i++)
        {
            var substack = masterStack.GetState_Substacks(i);
            // Null sub-stacks are skipped, and so is one whose id equals the board stack's id
            // compared without case, so the board stack is not imported twice.
            if (substack != null && !string.Equals(substack.Id(), boardStack.Id(), StringComparison.OrdinalIgnoreCase))
                pcbStacks.Add(substack);
        }

        // The list is materialized once and reused for every stack, so each stack lists the same
        // master layers in the same order.
        var masterLayers = masterStack.Iterator(TLayerClassID.eLayerClass_Physical).GetLayers<IPCB_LayerObject2>().ToList();
        foreach (var pcbStack in pcbStacks)
        {
            // The ids of the layers the current stack holds, compared without case, decide each
            // layer's IsEnabled below.
            var stackLayerIds = new HashSet<string>(pcbStack.Iterator().GetLayers<IPCB_LayerObject2>().Select(l => l.Id()),
                StringComparer.OrdinalIgnoreCase);
            var stack = new LayerStackData
            {
                Id = pcbStack.Id().ToGuid(),
                Name = pcbStack.GetState_Name(),
                IsFlex = pcbStack.GetState_IsFlex(),
                Type = pcbStack == boardStack ? LayerStackType.BoardLayerStack : LayerStackType.BoardRegionLayerStack
            };

            foreach (var pcbLayer in masterLayers)
            {
                var typeId = GetLayerTypeId(pcbLayer);
                // A layer is skipped when its kind has no type or when the source does not know
                // the type. With no TypeMetadataSource at all, the null-conditional result is
                // null, so every layer is skipped and the stacks come out empty.
                if (typeId == null || TypeMetadataSource?.IsTypeMetadataExist(typeId.Value) != true)
                    continue;

                var layer = ImportLayer(pcbLayer, typeId.Value);
                // The board stack enables every layer, while a sub-stack enables only the layers
                // it holds. For example, a sub-stack holding two of six master layers still lists
                // all six, four of them disabled.
                layer.IsEnabled = pcbStack == boardStack || stackLayerIds.Contains(pcbLayer.Id());
                stack.Layers.Add(layer);

                // Layer maps are recorded for the board stack only, so each board layer maps once,
                // to the board stack's LayerData.
                if (pcbStack == boardStack)
                    mapping.LayerMapping.Add(new PcbToLsmStackupMapping.LayerMap(pcbLayer.V7_LayerID(), layer, typeId));
            }

            document.Stackup.Stacks.Add(stack);
            mapping.LayerStackMapping.Add(new PcbToLsmStackupMapping.LayerStackMap(pcbStack, stack));
        }

        // First() is the board stack, because the board stack was added to pcbStacks first.
        if (settings.ImportDrillPairs)
            ImportDrillPairs(document.Stackup.Stacks.First());

        if (settings.ImportImpedanceProfiles)
            ImportImpedanceProfiles(masterStack, document.Stackup);

        return document;
    }

    /// <summary>
    /// The spans of the board's vias: one span for each distinct pair of start and stop layers the
    /// vias use, with its kind from the layers' places among the stack's electric layers.
    /// </summary>
    public IEnumerable<ILayerSpanData> ImportUsedVias(ILayerStack layerStack)
    {
        // The keys are the V7 layer ids that vias report; ToDictionary throws if two master layers
        // share one.
        var layerIdsByV7 = PcbBoard.GetMasterStackLayers<IPCB_LayerObject2>()
            .ToDictionary(l => l.V7_LayerID().ID, l => l.Id().ToGuid());
        // The electric layer ids are kept in stack order, which GetViaSpanType relies on.
        var electricLayerIds = layerStack.Layers.Where(l => l.IsElectric()).Select(l => l.Id).ToList();

        // Each via becomes an ordered pair of high layer and low layer, and a layer missing from
        // the map gives Guid.Empty. Only pairs whose two ends are both electric layers of the
        // given stack are kept. Distinct leaves one span per ordered pair, so two pairs that
        // differ only in order stay separate.
        return PcbBoard.GetPrimitives(new TObjectSet(TObjectId.eViaObject))
            .OfType<IPCB_Via>()
            .Select(via => (Start: layerIdsByV7.TryGetValue(via.GetState_HighLayer().ID, out var start) ? start : Guid.Empty,
                            Stop: layerIdsByV7.TryGetValue(via.GetState_LowLayer().ID, out var stop) ? stop : Guid.Empty))
            .Where(span => electricLayerIds.Contains(span.Start) && electricLayerIds.Contains(span.Stop))
            .Distinct()
            .Select(span => new ViaSpanData
            {
                Id = Guid.NewGuid(),
                StackId = layerStack.Id,
                StartLayerId = span.Start,
                StopLayerId = span.Stop,
                Type = GetViaSpanType(electricLayerIds, span.Start, span.Stop)
            })
            .ToList();
    }

    private LayerData ImportLayer(IPCB_LayerObject2 pcbLayer, Guid typeId)
    {
        // Every imported layer is marked shared, and HasPrimitives can be true only for electrical
        // layers.
        var layer = new LayerData
        {
            Id = pcbLayer.Id().ToGuid(),
            Name = pcbLayer.GetState_LayerName(),
            TypeId = typeId,
            IsShared = true,
            HasPrimitives = pcbLayer is IPCB_ElectricalLayer electrical && electrical.GetState_UsedByPrims()
        };

        if (pcbLayer is IPCB_DielectricLayer dielectric)
        {
            // ToLength converts the board coordinates to mils.
            layer.Properties["Thickness"] = ToLength(dielectric.GetState_DielectricHeight());
            layer.Properties["Material"] = dielectric.GetState_DielectricMaterial();
            layer.Properties["DielectricConstant"] = dielectric.GetState_DielectricConstant();
            layer.Properties["LossTangent"] = dielectric.GetState_DielectricLossTangent();
        }

        // This runs after the dielectric block, so for a layer that is both dielectric and
        // electrical, Thickness ends up holding the copper thickness.
        if (pcbLayer is IPCB_ElectricalLayer electricalLayer)
            layer.Properties["Thickness"] = ToLength(electricalLayer.GetState_CopperThickness());

        // The orientation is stored as the enum's integer value.
        if (pcbLayer is IPCB_ElectricalLayer2 orientedLayer)
            layer.Properties["CopperOrientation"] = (int)orientedLayer.GetState_CopperOrientation();

        if (pcbLayer is IPCB_InternalPlane plane)
            layer.Properties["PullbackDistance"] = ToLength(plane.GetState_PullBackDistance());

        if (pcbLayer is IPCB_SolderMaskLayer solderMask)
            layer.Properties["CoverlayExpansion"] = ToLength(solderMask.GetState_GetExpansion());

        return layer;
    }

    /// <summary>
    /// The layer type of a board layer kind (a solder mask with a coverlay's dielectric or a
    /// positive expansion is a bikini coverlay, as the exporter writes it); null for kinds the
    /// stackup does not hold (paste, mechanical).
    /// </summary>
    private static Guid? GetLayerTypeId(IPCB_LayerObject2 pcbLayer)
    {
        // The tests run in order and the first match decides the type.
        var v7Layer = new PCB.V7_Layer(pcbLayer.V7_LayerID());

        if (v7Layer.IsSignalLayer())
            return StandardLayerSchemaTypes.SignalLayerTypeId;
        if (v7Layer.IsInternalPlaneLayer())
            return StandardLayerSchemaTypes.PlaneLayerTypeId;
        // A dielectric is prepreg only when its type is ePrePreg; every other dielectric is core,
        // including one that does not implement IPCB_DielectricLayer.
        if (v7Layer.IsDielectricLayer())
            return pcbLayer is IPCB_DielectricLayer dielectric && dielectric.GetState_DielectricType() == TDielectricType.ePrePreg
                ? StandardLayerSchemaTypes.PrepregLayerTypeId
                : StandardLayerSchemaTypes.CoreLayerTypeId;
        // For example, a mask with a coverlay dielectric type, or a mask with an expansion above
        // zero, is a bikini coverlay. A non-coverlay mask with zero or negative expansion is a
        // solder mask.
        if (v7Layer.IsSolderMaskLayer())
            return pcbLayer is IPCB_SolderMaskLayer mask &&
                   (mask.GetState_DielectricType() == TDielectricType.eCoverlay || mask.GetState_GetExpansion() > 0)
                ? BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId
                : BaseLayerSchemaTypes.SolderMaskLayerTypeId;
        if (v7Layer.IsOverlayLayer())
            return BaseLayerSchemaTypes.OverlayLayerTypeId;

        // Layers that reach this point get no type, and Import leaves them out.
        return null;
    }

    private void ImportDrillPairs(LayerStackData boardStack)
    {
        // The board stack's signal and plane layers, in stack order, serve as the electric layers
        // both for filtering pairs and for GetViaSpanType.
        var electricLayerIds = boardStack.Layers
            .Where(l => l.TypeId == StandardLayerSchemaTypes.SignalLayerTypeId || l.TypeId == StandardLayerSchemaTypes.PlaneLayerTypeId)
            .Select(l => l.Id).ToList();

        for (int i = 0; i < PcbBoard.GetState_DrillLayerPairsCount(); i++)
        {
            var pair = PcbBoard.GetState_LayerPair(i);
            var startLayerId = (pair.GetState_StartLayer() as IPCB_LayerObject2)?.Id().ToGuid();
            var stopLayerId = (pair.GetState_StopLayer() as IPCB_LayerObject2)?.Id().ToGuid();
            // A pair is skipped when either end is not an IPCB_LayerObject2 or is not an electric
            // layer of the board stack.
            if (startLayerId == null || stopLayerId == null ||
                !electricLayerIds.Contains(startLayerId.Value) || !electricLayerIds.Contains(stopLayerId.Value))
                continue;

            // Back-drill pairs become drill spans; all other pairs become via spans that keep the
            // drill pair's name.
            if (pair.GetState_IsBackdrill())
            {
                boardStack.DrillSpans.Add(new DrillSpanData
                {
                    Id = Guid.NewGuid(),
                    Type = DrillSpanType.BackDrill,
                    StartLayerId = startLayerId,
                    StopLayerId = stopLayerId
                });
            }
            else
            {
                boardStack.ViaSpans.Add(new ViaSpanData
                {
                    Id = Guid.NewGuid(),
                    StackId = boardStack.Id,
                    SourceDrillPairName = pair.GetState_Name(),
                    StartLayerId = startLayerId,
                    StopLayerId = stopLayerId,
                    Type = GetViaSpanType(electricLayerIds, startLayerId.Value, stopLayerId.Value)
                });
            }
        }
    }

    private static void ImportImpedanceProfiles(IPCB_MasterLayerStack2 masterStack, StackupData stackup)
    {
        for (int i = 0; i < masterStack.GetImpedanceProfileCount(); i++)
        {
            var pcbProfile = masterStack.GetImpedanceProfileByIndex(i);
            // The two flags pick one of four profile types; for example, diff true and coplanar
            // false give Differential. Impedance is taken in ohms and tolerance in percent.
            bool diff = pcbProfile.GetState_IsDiffPair();
            bool coplanar = pcbProfile.GetState_IsCoplanar();
            stackup.ImpedanceProfiles.Add(new ImpedanceProfileData
            {
                Id = pcbProfile.GetState_ID().ToGuid(),
                CustomName = pcbProfile.GetState_Name(),
                Type = diff
                    ? (coplanar ? ImpedanceProfileType.DifferentialCoplanar : ImpedanceProfileType.Differential)
                    : (coplanar ? ImpedanceProfileType.SingleCoplanar : ImpedanceProfileType.Single),
                Impedance = new ElectricResistanceValue(pcbProfile.GetState_Impedance(), ElectricResistanceUnit.Ohms),
                Tolerance = new RelativePercentValue(pcbProfile.GetState_ImpedanceTolerance(), RelativeUnit.Percent)
            });
        }
    }

    /// <summary>
    /// A span over all electric layers is a through via; one that reaches an outer electric layer
    /// is blind; any other is buried.
    /// </summary>
    private static ViaSpanType GetViaSpanType(IList<Guid> electricLayerIds, Guid startLayerId, Guid stopLayerId)
    {
        // Taking the min and max makes the result independent of which end is the start. Both ids
        // must be in the list, and the callers pass only electric layer ids. For example, with
        // four electric layers, a span from index 0 to 3 is thru, 0 to 1 or 2 to 3 is blind, and 1
        // to 2 is buried.
        int first = Math.Min(electricLayerIds.IndexOf(startLayerId), electricLayerIds.IndexOf(stopLayerId));
        int last = Math.Max(electricLayerIds.IndexOf(startLayerId), electricLayerIds.IndexOf(stopLayerId));
        bool top = first == 0;
        bool bottom = last == electricLayerIds.Count - 1;

        if (top && bottom)
            return ViaSpanType.ThruVia;
        return top || bottom ? ViaSpanType.BlindVia : ViaSpanType.BuriedVia;
    }

    /// <summary>
    /// Wraps the mils returned by EDP.Utils.CoordToMils in a LengthValue measured in mils.
    /// </summary>
    private static LengthValue ToLength(int pcbCoords) => new LengthValue(EDP.Utils.CoordToMils(pcbCoords), LengthUnit.Mils);
}
