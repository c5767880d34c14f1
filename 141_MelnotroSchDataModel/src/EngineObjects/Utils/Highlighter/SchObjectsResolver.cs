/*
 * Maps a schematic graphical object to the data-model object that stands for it inside a given
 * net, or to a net for a bus. Every lookup ends in the handle-based overload, which scans an
 * indexed collection, compares schematic handles and filters by physical room. Components, sheet
 * symbols and harness connectors iterate their child pins or entries and return the first child
 * that resolves. Lookups return null when nothing matches, and whenever the server document is not
 * a logical document.
 */
using RT_LogicalDocument;
using System;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Highlighter;

public class SchObjectsResolver
{
    private readonly IServerDocument serverDocument;

    public SchObjectsResolver (IServerDocument serverDocument)
    {
        this.serverDocument = serverDocument;
    }

    /// <summary>
    /// The object standing for the graphical object in the net: components, sheet symbols and
    /// harness connectors resolve through their pins and entries, entries through their own lookup,
    /// signal harnesses among the net's lines and any other object among the net's items. A bus
    /// given with no net resolves to the net of the document that carries its handle.
    /// </summary>
    public IDMObject Resolve (IGraphicalObject graphicalObject, INet net, IDocument document)
    {
        switch (graphicalObject)
        {
            case null:
                return null;
            // A bus is resolved through the document only when no net is given; with a net it
            // falls to the default case and is matched among the net's items. Every other case
            // reads net, so callers must pass one for them.
            case ISchBus bus when net == null:
                return document == null ? null : ResolveSchObject(bus.GetState_Handle(), document.DM_NetCount(), document.DM_Nets);
            case ISchComponent component:
                return ResolveSchObject(component, net);
            case ISchSheetSymbol sheetSymbol:
                return ResolveSchObject(sheetSymbol, net);
            case ISchHarnessConnector harnessConnector:
                return ResolveSchObject(harnessConnector, net);
            case IBasicEntry basicEntry:
                return ResolveSchObject(basicEntry, net);
            case ISchSignalHarness:
                return ResolveSchObject(graphicalObject.GetState_Handle(), net.DM_LineCount(), net.DM_Lines);
            default:
                return ResolveSchObject(graphicalObject.GetState_Handle(), net.DM_AllNetItemCount(), net.DM_AllNetItems);
        }
    }

    /// <summary>
    /// Scans indexes 0 to count-1 and returns the first object whose schematic handle equals handle
    /// exactly (case-sensitive) and, when checkIsInferredObject is set, is not inferred. A match is
    /// accepted only when the active physical document name or the object's room name is empty, or
    /// the two are equal ignoring case; otherwise scanning continues. Example: active "A" and room
    /// "a" match, while "A" and "B" are skipped in favour of a later object with the same handle.
    /// </summary>
    private IDMObject ResolveSchObject (string handle, int count, Func<int, IDMObject> getNetObject, bool checkIsInferredObject = false)
    {
        // Without a logical document there is no active physical document to compare against, so
        // nothing resolves.
        ILogicalDocument logicalDocument = serverDocument as ILogicalDocument;
        if (logicalDocument != null)
        {
            for (int i = 0; i < count; i++)
            {
                IDMObject schObject = getNetObject(i);
                var schObjectActivePhysicalRoomName = schObject.DM_OwnerDocument().DM_PhysicalRoomName();
                var activePhysicalRoomName = logicalDocument.GetActivePhysicalDocument();
                if (!string.Equals(schObject.DM_SchHandle(), handle))
                {
                    continue;
                }

                if (checkIsInferredObject && schObject.DM_IsInferredObject())
                {
                    continue;
                }

                if (string.IsNullOrEmpty(activePhysicalRoomName)
                    || string.IsNullOrEmpty(schObjectActivePhysicalRoomName)
                    || string.Equals(activePhysicalRoomName, schObjectActivePhysicalRoomName, StringComparison.OrdinalIgnoreCase))
                {
                    return schObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Tries removed net items, then removed harness entries, then sheet entries, skipping inferred
    /// objects in all three. The first non-null result wins through the null-coalescing chain.
    /// </summary>
    private IDMObject ResolveSchObject (IBasicEntry basicEntry, INet net)
    {
        return ResolveSchObject(basicEntry.GetState_Handle(), net.DM_RemovedNetItemCount(), net.DM_RemovedNetItems, true)
               ?? ResolveSchObject(basicEntry.GetState_Handle(), net.DM_RemovedHarnessEntryCount(), net.DM_RemovedHarnessEntries, true)
               ?? ResolveSchObject(basicEntry.GetState_Handle(), net.DM_SheetEntryCount(), net.DM_SheetEntrys, true);
    }

    /// <summary>
    /// Visits only primitives that pass the current-part filter, resolves each pin among the net's
    /// pins and returns the first pin found.
    /// </summary>
    private IDMObject ResolveSchObject (ISchComponent component, INet net)
    {
        SchIterator iter = new SchIterator(component, TLookupDepth.eLookupSheet, TObjectId.eSchComponent);
        iter.AddFilter_CurrentPartPrimitives();

        foreach (ISchPin pin in iter.GetObjects<ISchPin>())
        {
            IDMObject schObject = ResolveSchObject(pin.GetState_Handle(), net.DM_PinCount(), net.DM_Pins);
            if (schObject != null)
            {
                return schObject;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first sheet entry of the symbol that resolves in this net, or null if none of
    /// its entries belong to it.
    /// </summary>
    private IDMObject ResolveSchObject (ISchSheetSymbol sheetSymbol, INet net)
    {
        SchIterator iter = new SchIterator(sheetSymbol, TLookupDepth.eLookupSheet, TObjectId.eSheetSymbol);

        foreach (ISchSheetEntry sheetEntry in iter.GetObjects<ISchSheetEntry>())
        {
            IDMObject schObject = ResolveSchObject(sheetEntry, net);
            if (schObject != null)
            {
                return schObject;
            }
        }

        return null;
    }

    /// <summary>
    /// Same pattern as for sheet symbols, applied to the connector's harness entries.
    /// </summary>
    private IDMObject ResolveSchObject (ISchHarnessConnector harnessConnector, INet net)
    {
        SchIterator iter = new SchIterator(harnessConnector, TLookupDepth.eLookupSheet, TObjectId.eHarnessConnector);

        foreach (ISchHarnessEntry harnessEntry in iter.GetObjects<ISchHarnessEntry>())
        {
            IDMObject schObject = ResolveSchObject(harnessEntry, net);
            if (schObject != null)
            {
                return schObject;
            }
        }

        return null;
    }
}
