/*
 * Adds wire data access for cable components to the flattened component adapter. The cable view is
 * found by casting the shared ComponentBridge to HarnessComponentBridgeToCable.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters;

public class FlattenedComponentCableAdapter : FlattenedComponentAdapter
{
    private HarnessComponentBridgeToCable? CableBridge => ComponentBridge as HarnessComponentBridgeToCable;

    public FlattenedComponentCableAdapter(Guid id, IHarnessComponentBridge bridge, IReadOnlyList<PinAdapter> pinAdapters, IDocument flattenedDocumentAdapter) : base(id, bridge, pinAdapters, flattenedDocumentAdapter)
    {
    }

    /// <summary>
    /// The null-forgiving call requires that the bridge is a HarnessComponentBridgeToCable; with
    /// any other bridge, CableBridge is null and this call throws.
    /// </summary>
    public IEnumerable<HarnessWireData> GetWireDatas() => CableBridge!.GetWireDatas();
}
