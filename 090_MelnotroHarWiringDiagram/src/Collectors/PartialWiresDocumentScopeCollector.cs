using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Editor;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Utilities;
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.Collectors;

/// <summary>
///   Collector of wires related to their owner document scope.
/// </summary>
public sealed class PartialWiresDocumentScopeCollector : PartialWiresBaseCollector
{
    private readonly HarnessWiringDiagram ownerDocument;
    private readonly MultiMap<string, Layer2Id> designatorToWiresIds;
    private readonly MultiMap<string, Layer2Id> designatorToWireBreaksIds;

    /// <summary>
    ///   Gets a map of the designators to the identifiers of the wires and wire breaks.<br/>
    ///   Designators of wire breaks mapped to the identifiers of the connected wires.
    /// </summary>
    public IReadOnlyMultiMap<string, Layer2Id> DesignatorToWiresIds => designatorToWiresIds;

    /// <summary>
    ///   Initializes a new instance of the <see cref="PartialWiresDocumentScopeCollector"/> class.
    /// </summary>
    public PartialWiresDocumentScopeCollector(HarnessWiringDiagram ownerDocument)
    {
        this.ownerDocument = ownerDocument;
        // Designators differing only in case share one entry.
        designatorToWiresIds = new(StringComparer.OrdinalIgnoreCase);
        designatorToWireBreaksIds = new(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="PartialWiresDocumentScopeCollector"/> class.
    /// </summary>
    public PartialWiresDocumentScopeCollector(
        PartialWiresDocumentScopeCollector partialWiresDocumentScopeCollector,
        HarnessWiringDiagram ownerDocument)
    {
        // Entries are taken from the source collector, but Ids are resolved against the given
        // document.
        this.ownerDocument = ownerDocument;
        designatorToWiresIds = new(partialWiresDocumentScopeCollector.designatorToWiresIds);
        designatorToWireBreaksIds = new(partialWiresDocumentScopeCollector.designatorToWireBreaksIds);
    }

    /// <summary>
    ///   Collects data from the changes to the wires related to the owner document scope.
    /// </summary>
    /// <param name="changes">
    ///   The changes to collect data from.
    /// </param>
    public void CollectChanges(IEnumerable<ChangeData<HarnessWireBreak>> changes)
    {
        foreach (ChangeData<HarnessWireBreak> changedWireBreak in changes)
        {
            if (changedWireBreak.IsAdded)
            {
                OnWireBreakAddition(changedWireBreak.NewObject);
            }
            else if (changedWireBreak.IsDeleted)
            {
                OnWireBreakDeletion(changedWireBreak.OrgObject);
            }
            else
            {
                HarnessWireBreak oldWireBreak = changedWireBreak.OrgObject;
                HarnessWireBreak newWireBreak = changedWireBreak.NewObject;

                // Only a change of connected wire or of text, ignoring case, counts as a
                // modification. A case-only text change keeps the same key in the case-insensitive
                // maps, so it is skipped.
                bool isModified = oldWireBreak.ConnectedWireId != newWireBreak.ConnectedWireId
                    || !oldWireBreak.Text.Equals(newWireBreak.Text, StringComparison.OrdinalIgnoreCase);

                if (isModified)
                {
                    // Old entries are removed before new ones are added, because when only the
                    // connected wire changes, the break's Id goes back under the same designator.
                    OnWireBreakDeletion(oldWireBreak);
                    OnWireBreakAddition(newWireBreak);
                }
            }
        }
    }

    private void OnWireBreakAddition(HarnessWireBreak newWireBreak)
    {
        designatorToWireBreaksIds.Add(newWireBreak.Text, newWireBreak.Id);

        Layer2Id connectedWireId = newWireBreak.ConnectedWireId;

        // A break with no connected wire is still tracked by its designator, but adds nothing to
        // the wire map.
        if (connectedWireId == Layer2Id.Empty)
        {
            return;
        }

        designatorToWiresIds.Add(newWireBreak.Text, connectedWireId);
    }

    private void OnWireBreakDeletion(HarnessWireBreak orgWireBreak)
    {
        designatorToWireBreaksIds.Remove(orgWireBreak.Text, orgWireBreak.Id);

        Layer2Id connectedWireId = orgWireBreak.ConnectedWireId;

        if (connectedWireId == Layer2Id.Empty)
        {
            return;
        }

        designatorToWiresIds.Remove(orgWireBreak.Text, connectedWireId);
    }

    /// <inheritdoc/>
    protected override IEnumerable<string> GetDesignators()
        => designatorToWiresIds.Keys;

    /// <inheritdoc/>
    public override IEnumerable<HarnessWire> GetWires(string designator)
    {
        if (!designatorToWiresIds.TryGetValue(designator, out IReadOnlyList<Layer2Id>? wiresIds))
        {
            yield break;
        }

        // A wire Id is added once per connected break, so several breaks on one wire repeat it.
        foreach (Layer2Id wireId in wiresIds.Distinct())
        {
            // Entries may outlive the object or point to another type; such Ids resolve to nothing
            // here and are skipped.
            if (ownerDocument.GetPlaceableObject(wireId) is not HarnessWire harnessWire)
            {
                continue;
            }

            // The wire's own designator is rechecked, ignoring case as the map lookup does.
            if (!harnessWire.Designator.Equals(designator, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            yield return harnessWire;
        }
    }

    /// <inheritdoc/>
    public override IEnumerable<HarnessWireBreak> GetWireBreaks(string designator)
    {
        if (!designatorToWireBreaksIds.TryGetValue(designator, out IReadOnlyList<Layer2Id>? wireBreaksIds))
        {
            yield break;
        }

        foreach (Layer2Id wireBreakId in wireBreaksIds.Distinct())
        {
            if (ownerDocument.GetPlaceableObject(wireBreakId) is not HarnessWireBreak harnessWireBreak)
            {
                continue;
            }

            // The break's current text is rechecked, ignoring case as the map does.
            if (!harnessWireBreak.Text.Equals(designator, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            yield return harnessWireBreak;
        }
    }

    /// <inheritdoc/>
    protected override HarnessWiringDiagram GetDocument(string documentFilePath)
        => ownerDocument;

    /// <summary>
    ///   The owner document's objects, looked up by id.
    /// </summary>
    protected override Func<Layer2Id, CoreCanvasObject> GetDataProvider()
        => ownerDocument.GetCoreCanvasObject;
}
