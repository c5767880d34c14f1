/*
 * Reports cables that sit in no bundle and wires that sit in neither a bundle nor a cable, with
 * data grouped by owning document path. Bundle visits record the cable and wire ids found in their
 * sub-lines; wire and cable visits record the data and the ids of each cable's wires. Finish
 * checks each document's group on its own and turns each offender into its wiring-diagram canvas
 * object, or into a missing-line placeholder when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Checks.Attributes;
using Melnotro.Har.Validation.Violations.LayoutDrawing;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Validation;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Validation.Checks.LayoutDrawing;

/// <summary>
/// Check for the <see cref="ErrKind.OrphanedWire"/> and <see cref="ErrKind.OrphanedCable"/> rules
/// </summary>
public class OrphanedWireCheck : HarnessLayoutDrawingViolationCheck
{
    /// <summary>
    /// Runs only when this error kind is reported, and orphaned cables are raised under the same
    /// gate.
    /// </summary>
    public OrphanedWireCheck() : base([TErrorKind.HarnessOrphanedWire])
    {
    }

    /// <summary>
    /// Holds one document's ids and data so that matches are made only within that document.
    /// </summary>
    private class DataCollector
    {
        /// <summary>
        /// Taken from the first cable, else the first wire, else empty for a group that holds only
        /// bundle content.
        /// </summary>
        public string DocumentPath => HarnessCables.FirstOrDefault()?.GetOwnerDocumentFilePath()
                                      ?? HarnessWires.Values.FirstOrDefault()?.GetOwnerDocumentFilePath()
                                      ?? string.Empty;
        public List<Layer2Id> WiresInBundles { get; } = [];
        public List<Layer2Id> CablesInBundles { get; } = [];
        public List<Layer2Id> WiresInCables { get; } = [];
        /// <summary>
        /// Keyed by wire id; adding a second wire with the same id in one document throws.
        /// </summary>
        public Dictionary<Layer2Id, HarnessWireData> HarnessWires { get; } = [];
        public List<HarnessCableData> HarnessCables { get; } = [];
    }

    private Dictionary<string, DataCollector> collectors = [];

    #region Visit

    public override void Visit(HarnessBundle bundle)
    {
        var docPath = bundle.GetOwnerDocumentFilePath();
        // The bundle's content comes from the adapter recorded for the bundle's own document.
        var bundleContent = GetLayoutDrawingAdapterForObject(bundle).GetBundleContent(bundle.Id);

        // Only cable and wire sub-lines are recorded; any other content kind is ignored.
        for (int i = 0; i < bundleContent.GetSubLinesContentCount(); i++)
        {
            var subLineContent = bundleContent.GetSubLineContent(i);
            if (subLineContent is HarnessBundleSubCableContent subCableContent)
            {
                collectors.GetOrCreate(docPath).CablesInBundles.Add(subCableContent.Id);
            }
            else if (subLineContent is HarnessBundleSubWireContent subWireContent)
            {
                collectors.GetOrCreate(docPath).WiresInBundles.Add(subWireContent.Id);
            }
        }
    }

    public override void Visit(HarnessWireData wireData)
    {
        collectors.GetOrCreate(wireData.GetOwnerDocumentFilePath()).HarnessWires.Add(wireData.Id, wireData);
    }

    public override void Visit(HarnessCableData cableData)
    {
        var docPath = cableData.GetOwnerDocumentFilePath();

        collectors.GetOrCreate(docPath).HarnessCables.Add(cableData);

        // Ids are recorded even for wires whose data is never visited in this document.
        foreach (var wiresId in cableData.ConnectedWiresIds)
        {
            collectors.GetOrCreate(docPath).WiresInCables.Add(wiresId);
        }
    }

    #endregion

    public override void Finish()
    {
        // Each document group is checked on its own.
        collectors.Values.ForEach(CheckViolations);
    }

    private void CheckViolations(DataCollector collector)
    {
        foreach (var cableData in collector.HarnessCables)
        {
            // A cable is orphaned when its id appears in no bundle sub-line of the same document.
            if (!collector.CablesInBundles.Contains(cableData.Id))
            {
                // A placeholder is used when the origin id resolves to nothing or to an object
                // that is not a HarnessCable.
                ICoreObject cable = (ICoreObject)(Project.GetCoreCanvasObject(cableData.WiringDiagramOriginId) as HarnessCable)
                                    ?? new HarnessMissingLineObject(cableData);

                var wiresInCable = new List<ICoreObject>();
                foreach (var wiresId in cableData.ConnectedWiresIds)
                {
                    // Only wires whose data was visited in this document are listed; other
                    // connected ids are skipped.
                    if (collector.HarnessWires.TryGetValue(wiresId, out var wireData))
                    {
                        wiresInCable.Add((ICoreObject)(Project.GetCoreCanvasObject(wireData.WiringDiagramOriginId) as HarnessWire)
                                         ?? new HarnessMissingLineObject(wireData));
                    }
                }

                AddViolation(new OrphanedCable(cableData, cable, wiresInCable));
            }
        }

        // Wires inside a cable are left out: for example, unbundled wire W1 in cable C1 gets no
        // OrphanedWire of its own, and is listed in C1's OrphanedCable only if C1 itself is
        // unbundled.
        foreach (var wireData in collector.HarnessWires.Where(kvp => !collector.WiresInCables.Contains(kvp.Key)).Select(kvp => kvp.Value).ToList())
        {
            if (!collector.WiresInBundles.Contains(wireData.Id))
            {
                ICoreObject wire = (ICoreObject)(Project.GetCoreCanvasObject(wireData.WiringDiagramOriginId) as HarnessWire)
                                   ?? new HarnessMissingLineObject(wireData);

                AddViolation(new OrphanedWire(wireData, wire));
            }
        }
    }
}
