/*
 * Cross-probes and cross-selects design objects from a source document into the other documents of
 * one project. GetState_DocumentsToCrossProbeTo builds the target list from the project's logical
 * and generated documents, keeping only highlightable ones whose kind differs from the source's.
 * Each public operation opens a highlight session on every target with HL_Begin, sets highlight
 * methods and registers objects by their type. It then brings documents that received objects into
 * view and closes every opened session with HL_End. The project passed to the constructor is the
 * only shared state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using DXP;
using EDP;
using Melnotro.Dxp.Classes;

using ProjectServices.Interfaces;
using RT_ClientServerInterface;
using RT_LogicalDocument;
using RT_InterfaceListAdapter;
using RT_Workspace;
using static NavigationUtils;
using GlobalVars = DXP.GlobalVars;

namespace Melnotro.WorkspaceManager.ProjectServices;

public class NavigationCrossProber : INavigationCrossProber
{
	/// <summary>
	/// Source of the candidate target documents; assigned once in the constructor and read only by
	/// GetState_DocumentsToCrossProbeTo.
	/// </summary>
	private IProject project;

    public NavigationCrossProber(IProject aProject)
    {
        project = aProject;
    }

    /// <summary>
    /// Returns the open, highlightable server document for aDocument, or null when it must not be a
    /// cross-probe target.
    /// </summary>
    private static IHighlightedDocument GetValidHLDocumentToCrossProbeTo(string aCrossProbeSourceDocument, IDocument aDocument)
    {
        string docFullPath = aDocument.DM_FullPath();

        string docKind = aDocument.DM_DocumentKind();
        if (StringUtils.SameText(docKind, "Annotation"))
        {
            return null;
        }

        // A target of the same kind as the source is rejected, so a probe from a PCB path never
        // lands on another PCB document.
        if (StringUtils.SameText(GlobalVars.Client.GetDocumentKindFromDocumentPath(aCrossProbeSourceDocument), docKind))
        {
            return null;
        }

        // The lookup goes by full path through the client. A document that yields no server
        // document, or one that does not implement IHighlightedDocument, is also rejected.
        IServerDocument serverDocument = GlobalVars.Client.GetDocumentByPath(docFullPath);
        if (serverDocument != null && serverDocument is IHighlightedDocument hLDocument)
        {
            return hLDocument;
        }

        return null;
    }

    /// <summary>
    /// Shows the documents that received highlighted objects and decides which one gets the final
    /// ShowDocument call.
    /// </summary>
    private static void ShowCrossProbedDocuments(List<IHighlightedDocument> aHLDocumentsList, string aCrossProbeSourceDocument)
    {
        // Matches a list entry against the owner of the client's current view by file name. With
        // no current view or owner nothing matches.
        bool FindCurrentDocument(IHighlightedDocument aHLDocument)
        {
            IServerDocumentView currentView = GlobalVars.Client.GetCurrentView();
            if (currentView == null)
            {
                return false;
            }

            IServerDocument ownerDocument = currentView.GetOwnerDocument();
            if (ownerDocument == null)
            {
                return false;
            }

            return StringUtils.SameText(ownerDocument.GetFileName(), aHLDocument.GetFileName());
        }

        // The first listed document that is already being viewed, or null.
        IHighlightedDocument hLCurrentDocument = aHLDocumentsList.FirstOrDefault(FindCurrentDocument);

        bool hLDocumentIsShown = false;
        int count = aHLDocumentsList.Count;
        // Every document not yet shown is shown. The flag records that at least one was newly
        // shown.
        for (int i = 0; i < count; i++)
        {
            IHighlightedDocument hLDocument = aHLDocumentsList[i];
            if (!hLDocument.GetIsShown())
            {
                hLDocumentIsShown = true;
                GlobalVars.Client.ShowDocument(hLDocument);
            }
        }
        // When nothing new was shown, one document is still shown. It is the one already in view,
        // or otherwise the choice of GetDocumentToMakeCurrent. That call is guarded by Count > 0
        // because it indexes element 0.
        if (!hLDocumentIsShown)
        {
            if (hLCurrentDocument != null)
            {
                GlobalVars.Client.ShowDocument(hLCurrentDocument);
            }
            else if (aHLDocumentsList.Count > 0)
            {
                IHighlightedDocument hlDocumentToMakeCurrent = GetDocumentToMakeCurrent(aHLDocumentsList, aCrossProbeSourceDocument);
                GlobalVars.Client.ShowDocument(hlDocumentToMakeCurrent);
            }
        }
        else if (hLCurrentDocument != null)
        {
            // After newly opened documents, the document that was already in view is shown again
            // so it is the last one passed to ShowDocument.
            GlobalVars.Client.ShowDocument(hLCurrentDocument);
        }
    }

    /// <summary>
    /// Picks the counterpart of the source kind, with SCH for a PCB source and PCB for a SCH
    /// source. Otherwise it falls back to the first entry, and it returns null without a client.
    /// </summary>
    private static IHighlightedDocument GetDocumentToMakeCurrent(List<IHighlightedDocument> aHLDocumentsList, string aCrossProbeSourceDocument)
    {
        if (GlobalVars.Client == null)
        {
            return null;
        }

        string crossProbeSourceDocumentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(aCrossProbeSourceDocument);

        IHighlightedDocument hlDocument = null;
        // The loop stops at the first match because its condition also tests hlDocument for null.
        // Null entries are skipped.
        for (int i = 0; i < aHLDocumentsList.Count && hlDocument is null; i++)
        {
            IHighlightedDocument hlDocumentI = aHLDocumentsList[i];
            if (hlDocumentI != null)
            {
                string hlDocKind = hlDocumentI.GetKind();
                // For example, with source kind PCB and entries of kinds PCB, SCH, SCH, the first
                // SCH entry is chosen.
                if (StringUtils.SameText(crossProbeSourceDocumentKind, "PCB")
                    && StringUtils.SameText(hlDocKind, "SCH")
                    || (StringUtils.SameText(crossProbeSourceDocumentKind, "SCH")
                    && StringUtils.SameText(hlDocKind, "PCB")))
                {
                    hlDocument = hlDocumentI;
                }
            }
        }

        if (hlDocument is null)
        {
            // This requires a non-empty list, which the only caller guarantees.
            hlDocument = aHLDocumentsList[0];
        }

        return hlDocument;
    }

    // INavigationCrossProber Interface Implementation

    [return: MarshalAs(UnmanagedType.I1)]
    public bool CanCrossSelect([In, MarshalAs(UnmanagedType.BStr)] string argCrossSelectSourceDocument)
    {
        // Builds the full target list only to check whether it is empty.
        List<IHighlightedDocument> hLDocumentsList = [];
        this.GetState_DocumentsToCrossProbeTo(argCrossSelectSourceDocument, hLDocumentsList);
        return hLDocumentsList.Count != 0;
    }
    
    /// <summary>
    /// Highlights every object of argObjectList on every target document and shows the documents
    /// that ended up with highlighted objects.
    /// </summary>
    public void CrossProbeToGroup([In, MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argObjectList,
    THighlightMethodSet argHighlightMethodSet,
    [In, MarshalAs(UnmanagedType.BStr)] string argCrossProbeSourceDocument)
    {
        // The busy cursor is restored in the finally block even if a step throws.
        Utils.BeginHourGlass(CursorIndex.crHourGlass);

        List<IHighlightedDocument> hLDocumentsList = [];
        List<IHighlightedDocument> hLDocumentsToCrossProbeList = [];

        try
        {
            this.GetState_DocumentsToCrossProbeTo(argCrossProbeSourceDocument, hLDocumentsList);

            int highlightList_Count = hLDocumentsList.Count;
            for (int i = 0; i < highlightList_Count; i++)
            {
                IHighlightedDocument hLDocument = hLDocumentsList[i];
                hLDocument.HL_Begin();

                // Walks the enum from eHighlight_Filter through eHighlight_ZoomCursor by increment
                // and adds each value found in the requested set. Values outside that range are
                // never added.
                for (THighlightMethod highlightMethod = THighlightMethod.eHighlight_Filter; highlightMethod <= THighlightMethod.eHighlight_ZoomCursor; highlightMethod++)
                {
                    if (argHighlightMethodSet.ContainsValue(highlightMethod))
                    {
                        hLDocument.HL_HighlightMethod_Add(highlightMethod);
                    }
                }
            }

            DocumentFullPathComparer documentFullPathComparer = new();

            int count = hLDocumentsList.Count;
            // Each object is registered on each document. Once a document's object count is
            // non-zero it is offered to the show list after every later object as well. Repeats
            // are passed to AddToSortedIgnoreDuplicate together with the full-path comparer.
            for (int docCnt = 0; docCnt < count; docCnt++)
            {
                int objectListCount = argObjectList.GetCount();
                for (int i = 0; i < objectListCount; i++)
                {
                    IHighlightedDocument hLDocument = hLDocumentsList[docCnt];
                    IDMObject obj = argObjectList.Get(i) as IDMObject;

                    this.RegisterObjectsToHighlightOnDocument(obj, hLDocument);

                    if (hLDocument.HL_ObjectCount() != 0)
                    {
                        hLDocumentsToCrossProbeList.AddToSortedIgnoreDuplicate(hLDocument, documentFullPathComparer);

                        // On a logical document, the active physical document is switched to the
                        // physical room name of the object's owner document.
                        if (obj.DM_OwnerDocument() != null && hLDocument is ILogicalDocument logicalDocument)
                        {
                            string physicalRoomName = obj.DM_OwnerDocument().DM_PhysicalRoomName();
                            logicalDocument.SetActivePhysicalDocument(physicalRoomName);
                        }
                    }
                }
            }

            // Documents are shown while their highlight sessions are still open.
            ShowCrossProbedDocuments(hLDocumentsToCrossProbeList, argCrossProbeSourceDocument);

            // HL_End runs for every document that got HL_Begin, including those left with no
            // objects.
            int cnt = hLDocumentsList.Count;
            for (int i = 0; i < cnt; i++)
            {
                hLDocumentsList[i].HL_End();
            }
        }
        finally
        {
            Utils.EndHourGlass();
        }
    }

    /// <summary>
    /// Single-object form of CrossProbeToGroup. A null object returns before the cursor is changed
    /// or any session is opened.
    /// </summary>
    public void CrossProbeToObject([In, MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject,
        THighlightMethodSet argHighlightMethodSet,
            [In, MarshalAs(UnmanagedType.BStr)] string argCrossProbeSourceDocument)
    {
        if (argDMObject == null)
        {
            return;
        }

        Utils.BeginHourGlass(CursorIndex.crHourGlass);

        List<IHighlightedDocument> hLDocumentsList = [];
        List<IHighlightedDocument> hLDocumentsToCrossProbeList = [];

        try
        {
            GetState_DocumentsToCrossProbeTo(argCrossProbeSourceDocument, hLDocumentsList);

            DocumentFullPathComparer documentFullPathComparer = new();

            int documentCount = hLDocumentsList.Count;
            for (int documentIdx = 0; documentIdx < documentCount; documentIdx++)
            {
                IHighlightedDocument hLDocument = hLDocumentsList[documentIdx];
                hLDocument.HL_Begin();

                for (THighlightMethod highlightMethod = THighlightMethod.eHighlight_Filter; highlightMethod <= THighlightMethod.eHighlight_ZoomCursor; highlightMethod++)
                {
                    if (argHighlightMethodSet.ContainsValue(highlightMethod))
                    {
                        hLDocument.HL_HighlightMethod_Add(highlightMethod);
                    }
                }

                // Registration happens inside the same per-document pass as the method setup,
                // because there is only one object.
                RegisterObjectsToHighlightOnDocument(argDMObject, hLDocument);

                if (hLDocument.HL_ObjectCount() != 0)
                {
                    hLDocumentsToCrossProbeList.AddToSortedIgnoreDuplicate(hLDocument, documentFullPathComparer);
                }
            }

            ShowCrossProbedDocuments(hLDocumentsToCrossProbeList, argCrossProbeSourceDocument);

            // Uses documentCount, which is the same count used for the HL_Begin loop, so each
            // session is closed.
            for (int i = 0; i < documentCount; i++)
            {
                hLDocumentsList[i].HL_End();
            }

        }
        finally
        {
            Utils.EndHourGlass();
        }
    }

    /// <summary>
    /// Selects the components of argObjectList on every target and dims the rest, without a busy
    /// cursor.
    /// </summary>
    public void CrossSelectObjects(
        [In, MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argObjectList,
        [MarshalAs(UnmanagedType.BStr)] string argCrossSelectSourceDocument)
    {
        List<IHighlightedDocument> hLDocumentsList = [];
        this.GetState_DocumentsToCrossProbeTo(argCrossSelectSourceDocument, hLDocumentsList);

        bool consists_document = false;
        IHighlightedDocument found_document = null;

        int highlightList_Count = hLDocumentsList.Count;
        for (int i = 0; i < highlightList_Count; i++)
        {
            IHighlightedDocument hLDocument = hLDocumentsList[i];
            hLDocument.HL_Begin();

            // Cross-select always uses dim plus select and ignores any caller-chosen methods.
            hLDocument.HL_HighlightMethod_Add(THighlightMethod.eHighlight_Dim);
            hLDocument.HL_HighlightMethod_Add(THighlightMethod.eHighlight_Select);

            int argObjectList_Count = argObjectList.GetCount();
            for (int j = 0; j < argObjectList_Count; j++)
            {
                // Only IComponent entries are registered. Other list items have no effect.
                if (argObjectList.Get(j) is IComponent cmp)
                {
                    hLDocument.HL_Register_Component(cmp);
                }
            }

            if (hLDocument.HL_ObjectCount() != 0)
            {
                // This keeps the last document that received a component. Each session is closed
                // with HL_End before the next document is processed.
                found_document = hLDocument;
                if (!hLDocument.GetIsShown())
                {
                    consists_document = true;
                    GlobalVars.Client.ShowDocument(hLDocument);
                }
            }

            hLDocument.HL_End();
        }

        // If no document needed to be newly shown, the last matching document is shown so
        // something is still brought forward.
        if (!consists_document && found_document != null)
        {
            GlobalVars.Client.ShowDocument(found_document);
        }
    }

    // Helper Methods

    private void GetState_DocumentsToCrossProbeTo(string aCrossProbeSourceDocument, List<IHighlightedDocument> aList)
    {
        // Without an EDP workspace the caller's list stays as passed in, so callers see zero
        // targets.
        if (EDP.GlobalVars.EDPWorkspace == null)
        {
            return;
        }

        DocumentFullPathComparer documentFullPathComparer = new();

        // Logical documents are scanned first, then generated ones. Each is filtered and inserted
        // through AddToSortedIgnoreDuplicate with the full-path comparer.
        int logicalDocCnt = project.DM_LogicalDocumentCount();
        for (int docIdx = 0; docIdx < logicalDocCnt; docIdx++)
        {
            IDocument j = project.DM_LogicalDocuments(docIdx);
            IHighlightedDocument hLDocument = GetValidHLDocumentToCrossProbeTo(aCrossProbeSourceDocument, j);
            if (hLDocument != null)
            {
                aList.AddToSortedIgnoreDuplicate(hLDocument, documentFullPathComparer);
            }
        }

        int generatedDocCnt = project.DM_GeneratedDocumentCount();
        for (int count = 0; count < generatedDocCnt; count++)
        {
            IDocument j = project.DM_GeneratedDocuments(count);
            IHighlightedDocument hLDocument = GetValidHLDocumentToCrossProbeTo(aCrossProbeSourceDocument, j);
            if (hLDocument != null)
            {
                aList.AddToSortedIgnoreDuplicate(hLDocument, documentFullPathComparer);
            }
        }
    }

    /// <summary>
    /// Dispatches on the object's runtime type. The first matching test wins, so an object
    /// implementing several of these interfaces uses the earliest branch. A null or unmatched
    /// object registers nothing.
    /// </summary>
    private void RegisterObjectsToHighlightOnDocument(IDMObject aDMObject, IHighlightedDocument hLDocument)
    {
        if (aDMObject is INet net)
        {
            hLDocument.HL_Register_Net(net);
            return;
        }

        if (aDMObject is IComponent component)
        {
            hLDocument.HL_Register_Component(component);
            return;
        }

        if (aDMObject is IPart part)
        {
            hLDocument.HL_Register_Part(part);
            return;
        }

        // Net items are resolved to a pin or to an owning net by
        // RegisterObjectsToHighlight_NetItem.
        if (aDMObject is INetItem netItem)
        {
            this.RegisterObjectsToHighlight_NetItem(hLDocument, netItem);
            return;
        }

        if (aDMObject is IBus bus)
        {
            hLDocument.HL_Register_Bus(bus);
            return;
        }

        if (aDMObject is ISheetSymbol sheetSymbol)
        {
            hLDocument.HL_Register_DMObject(sheetSymbol);
            return;
        }

        if (aDMObject is ILine line)
        {
            hLDocument.HL_Register_DMObject(line);
            return;
        }

        if (aDMObject is IDocument document)
        {
            this.RegisterObjectsToHighlight_Document(hLDocument, document);
            // For a whole document, every contained item is registered, and the room highlight
            // method is then removed from this document's session.
            hLDocument.HL_HighlightMethod_Remove(THighlightMethod.cHighlightRooms);
        }
    }

    /// <summary>
    /// Pins are highlighted as themselves. Any other net item highlights its owning net, preferring
    /// the physical net over the logical one. With neither net, nothing is registered.
    /// </summary>
    private void RegisterObjectsToHighlight_NetItem(IHighlightedDocument aHLDocument, INetItem aNetItem)
    {
        if (StringUtils.SameText(aNetItem.DM_ObjectKindString(), "Pin"))
        {
            aHLDocument.HL_Register_DMObject(aNetItem);
            return;
        }

        if (aNetItem.DM_OwnerNetPhysical() != null)
        {
            aHLDocument.HL_Register_Net(aNetItem.DM_OwnerNetPhysical());
            return;
        }

        if (aNetItem.DM_OwnerNetLogical() != null)
        {
            aHLDocument.HL_Register_Net(aNetItem.DM_OwnerNetLogical());
        }
    }

    /// <summary>
    /// Registers the document's components, sheet symbols, nets and VHDL entities, one loop per
    /// collection, reading each collection's count first.
    /// </summary>
    private void RegisterObjectsToHighlight_Document(IHighlightedDocument aHLDocument, IDocument aDocument)
    {
        int componentCount = aDocument.DM_ComponentCount();
        for (int i = 0; i < componentCount; i++)
        {
            IComponent component = aDocument.DM_Components(i);
            aHLDocument.HL_Register_Component(component);
        }

        int sheetSymbolCount = aDocument.DM_SheetSymbolCount();
        for (int i = 0; i < sheetSymbolCount; i++)
        {
            ISheetSymbol sheetSymbol = aDocument.DM_SheetSymbols(i);
            aHLDocument.HL_Register_DMObject(sheetSymbol);
        }

        int netCount = aDocument.DM_NetCount();
        for (int i = 0; i < netCount; i++)
        {
            INet net = aDocument.DM_Nets(i);
            aHLDocument.HL_Register_Net(net);
        }

        int vHDLEntityCount = aDocument.DM_VHDLEntityCount();
        for (int i = 0; i < vHDLEntityCount; i++)
        {
            IVHDLEntity vHDLEntity = aDocument.DM_VHDLEntities(i);
            aHLDocument.HL_Register_VHDLEntity(vHDLEntity);
        }   
    }
}
