/*
 * Finds the net of a logical document that a schematic graphical object belongs to, using
 * SchObjectsResolver to match the object's handle against each net's data-model objects. Nets are
 * scanned in index order; the first match is returned, or null when none matches. Blankets are
 * handled separately: a net qualifies when one of its removed items, removed harness entries or
 * sheet entries carries the blanket's handle, or when one of its pins lies inside the blanket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Classes;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Highlighter;

public class Highlighter
{
    private readonly IServerDocument serverDocument;

    public Highlighter (IServerDocument serverDocument)
    {
        this.serverDocument = serverDocument;
    }

    /// <summary>
    /// Scans only harness nets. A signal harness must resolve to a line and anything else to a net
    /// item, and a resolved object inferred from a harness is skipped so the search moves on to
    /// later nets.
    /// </summary>
    public INet HarnessNetOnDocumentForGraphicalObject (IGraphicalObject graphicalObject, IDocument document)
    {
        int netCount = document.DM_HarnessNetCount();
        SchObjectsResolver resolver = new SchObjectsResolver(serverDocument);

        if (graphicalObject is ISchSignalHarness)
        {
            for (int i = 0; i < netCount; i++)
            {
                INet net = document.DM_HarnessNets(i);
                if (resolver.Resolve(graphicalObject, net, null) is ILine line && !line.DM_IsInferredFromHarness())
                {
                    return net;
                }
            }
        }
        else
        {
            for (int i = 0; i < netCount; i++)
            {
                INet net = document.DM_HarnessNets(i);
                if (resolver.Resolve(graphicalObject, net, null) is INetItem netItem && !netItem.DM_IsInferredFromHarness())
                {
                    return net;
                }
            }
        }

        return null;
    }

    public INet FirstNetOnDocumentForGraphicalObject (IGraphicalObject graphicalObject, IDocument document)
    {
        SchObjectsResolver resolver = new SchObjectsResolver(serverDocument);

        // Only an object whose id is eBus is resolved through the document's nets by handle, with
        // no net given. Other ISchBus objects fall through to the per-net scan below.
        if (graphicalObject is ISchBus bus && bus.GetState_ObjectId() == Rt_Schematic.TObjectId.eBus)
        {
            return resolver.Resolve(bus, null, document) as INet;
        }

        if (graphicalObject is ISchBlanket blanket)
        {
            return DMNets_ForBlanketOnDocument(blanket, document).FirstOrDefault();
        }

        // Any non-null resolution in a net counts, whatever kind of data-model object it is.
        int count = document.DM_NetCount();
        for (int i = 0; i < count; i++)
        {
            INet net = document.DM_Nets(i);
            if (resolver.Resolve(graphicalObject, net, null) != null)
            {
                return net;
            }
        }

        return null;
    }

    /// <summary>
    /// True when any of the count objects from getObjectHandle has a schematic handle equal to
    /// itemHandle, ignoring case. A null or empty handle never matches.
    /// </summary>
    private bool ItemInBlanket (string itemHandle, int count, Func<int, IDMObject> getObjectHandle)
    {
        if (string.IsNullOrEmpty(itemHandle))
        {
            return false;
        }

        for (int i = 0; i < count; i++)
        {
            if (string.Equals(itemHandle, getObjectHandle(i).DM_SchHandle(), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A lazy sequence of at most one net: yield break after the first hit stops the scan, so
    /// FirstOrDefault gets the first qualifying net in index order. For each net the handle matches
    /// are checked before pin containment.
    /// </summary>
    private IEnumerable<INet> DMNets_ForBlanketOnDocument (ISchBlanket blanket, IDocument document)
    {
        int netCount = document.DM_NetCount();
        for (int i = 0; i < netCount; i++)
        {
            INet net = document.DM_Nets(i);
            if (ItemInBlanket(blanket.GetState_Handle(), net.DM_RemovedNetItemCount(), net.DM_RemovedNetItems)
                || ItemInBlanket(blanket.GetState_Handle(), net.DM_RemovedHarnessEntryCount(), net.DM_RemovedHarnessEntries)
                || ItemInBlanket(blanket.GetState_Handle(), net.DM_SheetEntryCount(), net.DM_SheetEntrys))
            {
                yield return net;
                yield break;
            }

            int pinCount = net.DM_PinCount();
            for (int j = 0; j < pinCount; j++)
            {
                if (blanket.IsObjectInBlanket(net.DM_Pins(j).DM_SchObject()))
                {
                    yield return net;
                    yield break;
                }
            }
        }
    }
}
