/*
 * Loads the project documents needed to cross-probe an object, and opens or shows the documents
 * that host the objects being navigated to. EnsureDocumentsLoaded passes every logical and then
 * every generated document to EnsureDocumentLoaded. That method loads a document only when it is
 * not already held by the client and HasChildObjects finds part of the object on it.
 * Navigation_OpenHostDocuments gathers the host documents of each object through the
 * GetState_HostDocuments family into one duplicate-ignoring list. It then picks an already shown
 * document and the one behind the current view, and hands documents to its local ati routine
 * according to the open mode. Both paths work through DXP.GlobalVars.Client.
 */
using System;
using System.Collections.Generic;
using DXP;
using DXP.Base;
using DXP.ClientInterfaces;
using DXP.ClientInterfaces.ITE;
using DXP.LicenseBasic.Boards;
using DXP.LicenseInterfaces.Solutions;
using DXP.LicenseInterfaces.Solutions.ITrace.Schematic;
using EDP;
using RT_ClientServerInterface;
using RT_FileUtils;
using RT_InterfaceListAdapter;
using RT_ListUtils;
using RT_LogicalDocument;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class NavigationUtils
    {
        //------------------------------------------------------------
        // Функция выборочной загрузки документов Документов проекта.
        //------------------------------------------------------------
        public static void EnsureDocumentsLoaded(IProject project, IDMObject aDMObject, string aCrossProbeSourceDocument)
        {
            // Without an EDP workspace the method returns at once and no document is loaded.
            if (EDP.GlobalVars.EDPWorkspace == null)
            {
                return;
            }
            // The list holds only aDMObject; HasChildObjects tests each document against every
            // entry of it.
            List<IDMObject> objectList = [];
            try
            {
                objectList.Add(
                    aDMObject);

                // The bound is inclusive, so a count of zero gives loopTo of -1 and the body never
                // runs.
                for (int i = 0, loopTo = project.DM_LogicalDocumentCount() - 1; i <= loopTo; i++)
                {
                    IDocument document = project.DM_LogicalDocuments(i);
                    EnsureDocumentLoaded(
                        aCrossProbeSourceDocument,
                        objectList,
                        document);
                }

                // Generated documents go through the same check after the logical ones.
                for (int i = 0, loopTo1 = project.DM_GeneratedDocumentCount() - 1; i <= loopTo1; i++)
                {
                    IDocument document = project.DM_GeneratedDocuments(i);
                    EnsureDocumentLoaded(
                        aCrossProbeSourceDocument,
                        objectList,
                        document);
                }
            }
            finally
            {
                objectList = null;
            }
        }

        /// <summary>
        /// An object belongs to the document when its owner document path matches the document path
        /// by StringUtils.SameText. Failing that, a net counts if any of its net items does, a bus
        /// if any section net does, a component if any sub-part does, and a non-pin net item
        /// through its owner net. For example, a net owned elsewhere with one item on B is still a
        /// child of B.
        /// </summary>
        private static bool HasChildObject(IDocument aDocument, IDMObject aDMObject)
        {
            bool IsChildObject(IDMObject aDMObject1)
            {
                return StringUtils.SameText(aDMObject1.DM_OwnerDocumentFullPath(), aDocument.DM_FullPath());
            }

            bool IsChildNet(INet aNet)
            {
                bool result = false;
                // Stops at the first matching item; a net with no items gives false.
                for (int i = 0, loopTo = aNet.DM_AllNetItemCount() - 1; i <= loopTo; i++)
                {
                    result = IsChildObject(aNet.DM_AllNetItems(i));
                    if (result)
                    {
                        break;
                    }
                }

                return result;
            }

            bool IsChildBus(IBus aBus)
            {
                bool result = false;
                // Each bus section is tested as a whole net, so one item on the document in any
                // section is enough.
                for (int i = 0, loopTo = aBus.DM_SectionCount() - 1; i <= loopTo; i++)
                {
                    result = IsChildNet(aBus.DM_Sections(i));
                    if (result)
                    {
                        break;
                    }
                }

                return result;
            }

            bool IsChildComponent(IComponent aComponent)
            {
                bool result = false;
                for (int i = 0, loopTo = aComponent.DM_SubPartCount() - 1; i <= loopTo; i++)
                {
                    result = IsChildObject(aComponent.DM_SubParts(i));
                    if (result)
                    {
                        break;
                    }
                }

                return result;
            }

            bool IsChildNetItem(INetItem aNetItem)
            {
                bool result = false;
                // Pins never go through their net here, so a pin counts only by its own owner
                // path, checked first below.
                if (!StringUtils.SameText(aNetItem.DM_ObjectKindString(), "Pin"))
                {
                    // The physical owner net is preferred, and the logical net is used only when
                    // there is no physical one.
                    if (aNetItem.DM_OwnerNetPhysical() != null)
                    {
                        result = IsChildNet(aNetItem.DM_OwnerNetPhysical());
                    }
                    else if (aNetItem.DM_OwnerNetLogical() != null)
                    {
                        result = IsChildNet(aNetItem.DM_OwnerNetLogical());
                    }
                }

                return result;
            }

            // Direct ownership is tested first; the type checks run only when it fails. They are
            // tried in order, so an object that is both an INet and an IBus is handled as a net.
            bool isChild = IsChildObject(aDMObject);
            if (!isChild)
            {
                if(aDMObject is INet net)
                {
                    isChild = IsChildNet(net);
                }
                else if(aDMObject is IBus bus)
                {
                    isChild = IsChildBus(bus);
                }
                else if (aDMObject is INetItem netitem)
                {
                    isChild = IsChildNetItem(netitem);
                }
                else if(aDMObject is IComponent component)
                {
                    isChild = IsChildComponent(component);
                }
            }

            return isChild;
        }

        private static bool HasChildObjects(IDocument aDocument, List<IDMObject> aObjectList)
        {
            bool IsSchDocumentKind(string kind)
            {
                // Only these four document kinds are searched; any other kind gives false, so
                // EnsureDocumentLoaded never loads it.
                return StringUtils.SameText(kind, "SCH") || StringUtils.SameText(kind, "HarnessWiringDiagram") || StringUtils.SameText(kind, "OPENBUS") || StringUtils.SameText(kind, "FSM");
            }

            bool result = false;
            if (IsSchDocumentKind(aDocument.DM_DocumentKind()))
            {
                // Returns true on the first object found on the document; an empty list gives
                // false.
                for (int i = 0, loopTo = aObjectList.Count - 1; i <= loopTo; i++)
                {
                    result = HasChildObject(aDocument, aObjectList[i]);
                    if (result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        private static void EnsureDocumentLoaded(string aCrossProbeSourceDocument, List<IDMObject> aObjectList, IDocument aDocument)
        {
            string aFilePath = aDocument.DM_FullPath();

            string aDocKind = aDocument.DM_DocumentKind();

            // Annotation documents are never loaded.
            if (StringUtils.SameText(aDocKind, "Annotation"))
                return;

            // A document whose kind equals the kind the client derives from the cross-probe source
            // path is skipped.
            if (StringUtils.SameText(DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(aCrossProbeSourceDocument), aDocKind))
                return;

            // The client lookup runs first, so the object search is skipped for documents the
            // client already holds.
            if (DXP.GlobalVars.Client.GetDocumentByPath(aFilePath) == null && HasChildObjects(aDocument, aObjectList))
            {
                aDocument.DM_LoadDocument();
            }
        }

        #region Navigation

        /// <summary>
        /// Host documents of all objects are collected, then opened and shown according to
        /// aDocumentOpenMode. When no host document is shown yet, every one is opened; otherwise
        /// the mode decides between all of them or one.
        /// </summary>
        public static void Navigation_OpenHostDocuments(IProject aProject, IInterfaceListAdapter aObjectsList, RT_Workspace.TDocumentOpenMode aDocumentOpenMode)
        {
            // Делегат для поиска открытых документов
            bool FindOpenDocument(object item)
            {
                // A document counts as open only when the client holds it at its path and reports
                // it as shown.
                IDocument doc = item as IDocument;
                if (doc != null)
                {
                    string docPath = doc.DM_FullPath();
                    IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(docPath);
                    if (serverDocument != null)
                        return serverDocument.GetIsShown();
                }
                return false;
            }

            // Поиск докумена при переходе
            bool FindCurrentDocument(object item)
            {
                // A document is current when its logical document is the workspace's focused
                // document. If the current view belongs to a logical document, its
                // DM_PhysicalRoomName must also match one of that document's physical documents. A
                // missing view, owner document or workspace gives false.
                bool result = false;
                IDocument document = item as IDocument;
                if (document != null)
                {
                    if (document != null && DXP.GlobalVars.Client.GetCurrentView() != null && EDP.GlobalVars.EDPWorkspace != null)
                    {
                        IServerDocument serverDocument = DXP.GlobalVars.Client.GetCurrentView().GetOwnerDocument();
                        if (serverDocument != null)
                        {
                            if (serverDocument is ILogicalDocument)
                            {
                                result = document.DM_LogicalDocument() == EDP.GlobalVars.EDPWorkspace.DM_FocusedDocument();
                                if (result)
                                {
                                    result = false;
                                    ILogicalDocument logicalDocument = (ILogicalDocument)serverDocument;
                                    for (int l = 0; l < logicalDocument.GetPhysicalDocumentCount(); l++)
                                    {
                                        string physicalDocumentName = logicalDocument.GetPhysicalDocuments(l);
                                        if (StringUtils.SameText(document.DM_PhysicalRoomName(), physicalDocumentName))
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                result = document.DM_LogicalDocument() == EDP.GlobalVars.EDPWorkspace.DM_FocusedDocument();
                            }
                        }
                    }
                }
                return result;
            }

            // CompareDMDocuments with dupIgnore keeps one entry for a document reached through
            // several objects.
            AdvancedList docList = new AdvancedList(
                new Types.CompareFunction(CompareDMDocuments),
                Types.TDuplicates.dupIgnore,
                10,
                10);
                
            // 1. Сначала получаем список Host документов с которыми связан объект.
            int count = aObjectsList.GetCount();
            // Each object adds its own host documents, and duplicates are dropped by the list.
            for (int i = 0; i < count; i++)
                GetState_HostDocuments(aObjectsList.Get(i) as IDMObject, docList);

            // 2.1. Поиск открытого документа
            IDocument openDocument = (IDocument)docList.FirstThat(new Predicate<object>(FindOpenDocument));

            // 2.2 Ищем текущий документ
            IDocument currentDocument = (IDocument)docList.FirstThat(new Predicate<object>(FindCurrentDocument));

            // 3. Далее работаем со списком
            if (openDocument == null)
            {
                // 3.1.а) нет открытых документов - откроем все, что в списке
                docList.ForEach(ati);
            }
            else
            {
                // With documents [A, B], A shown and B current, OpenAll shows A and B without
                // focus and then passes B to ati again. Any other mode handles only B, or A when
                // there is no current document.
                if (aDocumentOpenMode == TDocumentOpenMode.eDOM_OpenAll)
                {
                    // 3.1.б) есть открытые документы - откроем все, что нужно c фокусировкой на первом
                    docList.ForEach(ati);
                    if (currentDocument != null)
                        ati(currentDocument);
                    else
                        ati(openDocument);
                }
                else
                {
                    // 3.2. Если есть текущий документ - отображаем, если нет отображаем первый
                    if (currentDocument == null)
                        ati(openDocument);

                    else
                        ati(currentDocument);
                }
            }

            docList = null;

            // Opens and shows a single document. It skips anything that is not an IDocument and
            // the project's flattened document.
            void ati(Object item)
            {
                IDocument aDocument = null;
                if (item is IDocument)
                    aDocument = (IDocument)item;
                
                if (aDocument == null)
                    return;

                if (aProject.DM_DocumentFlattened() != aDocument)
                {
                    string aDocPath = aDocument.DM_FullPath();
                    string aDocKind = aDocument.DM_DocumentKind();
                    IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(aDocPath);
                    // Records whether this call opened the document, because only then is the
                    // loaded notification sent below.
                    bool openedHere = serverDocument == null;
                    if (serverDocument == null)
                    {
                        serverDocument = DXP.GlobalVars.Client.OpenDocument(aDocKind, aDocPath);
                    }

                    // If the client cannot open the document, it is neither shown nor marked
                    // loaded.
                    if (serverDocument == null)
                    {
                        return;
                    }

                    if (aDocumentOpenMode == TDocumentOpenMode.eDOM_FocusOpen)
                    {
                        DXP.GlobalVars.Client.ShowDocument(serverDocument);
                    }
                    else
                    {
                        bool showWithoutFocus;
                        // OpenAll and DoNotFocusOpen show without focus; any other mode except
                        // FocusOpen leaves the document unshown.
                        switch (aDocumentOpenMode)
                        {
                            case TDocumentOpenMode.eDOM_OpenAll:
                            case TDocumentOpenMode.eDOM_DoNotFocusOpen:
                                {
                                    showWithoutFocus = true;
                                    break;
                                }

                            default:
                                {
                                    showWithoutFocus = false;
                                    break;
                                }
                        }

                        if (showWithoutFocus)
                        {
                            DXP.GlobalVars.Client.ShowDocumentDontFocus(serverDocument);
                        }
                    }

                    if (openedHere)
                    {
                        // The notification goes to the owning logical document when there is one,
                        // otherwise to the document itself.
                        if (aDocument.DM_LogicalDocument() != null)
                        {
                            aDocument.DM_LogicalDocument().DM_DocumentLoaded();
                            return;
                        }

                        aDocument.DM_DocumentLoaded();
                        return;
                    }
                }
            }
        }

        // Функция-компаратор для дмдокументов
        private static int CompareDMDocuments(object document1 , object document2)
        {
            // simulate Delphi approach to comparing variants with other types
            int result = 0;
            // A null on either side leaves result at 0, so it compares as equal.
            if (document1 != null && document2 != null)
            {
                IDocument doc1 = (IDocument)document1;
                IDocument doc2 = (IDocument)document2;
                // The keys are tried in turn: file name, physical room name, physical instance
                // name, then full path. Two instances of one sheet share a file name but differ in
                // room or instance name, so dupIgnore keeps both.
                result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(doc1.DM_FileName(),doc2.DM_FileName());
                if (result == 0)
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(doc1.DM_PhysicalRoomName(),doc2.DM_PhysicalRoomName());

                if (result == 0)
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(doc1.DM_PhysicalInstanceName(),doc2.DM_PhysicalInstanceName());

                if (result == 0)
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(doc1.DM_FullPath(),doc2.DM_FullPath()); 
            }

            return result;
        }

        // Процедура получения списка документов с через которые можно перейти к объекту
        private static void GetState_HostDocumentsForNet(INet aNet, AdvancedList aList)
        {
            // The owner documents of the current net items, the removed net items and the lines
            // are all added. Null owners are skipped and repeats are dropped by the list.
            int aNetItemCount = aNet.DM_AllNetItemCount();
            for (int i = 0; i < aNetItemCount; i++)
            {
                if (aNet.DM_AllNetItems(i).DM_OwnerDocument() != null)
                {
                    aList.Add(aNet.DM_AllNetItems(i).DM_OwnerDocument());
                }
            }
            int aRemovedNetItemCount = aNet.DM_RemovedNetItemCount();
            for (int j = 0; j < aRemovedNetItemCount; j++)
            {
                if (aNet.DM_RemovedNetItems(j).DM_OwnerDocument() != null)
                {
                    aList.Add(aNet.DM_RemovedNetItems(j).DM_OwnerDocument());
                }
            }
            int wireCount = aNet.DM_LineCount();
            for (int k = 0; k < wireCount; k++)
            {
                if (aNet.DM_Lines(k).DM_OwnerDocument() != null)
                {
                    aList.Add(aNet.DM_Lines(k).DM_OwnerDocument());
                }
            }
        
        }

        private static void GetState_HostDocumentsForBus(IBus aBus, AdvancedList aList)
        {
            // Both the wires and the sections of the bus are treated as nets.
            int aWireCount = aBus.DM_WireCount();
            for (int i = 0; i < aWireCount; i++)
            {
                GetState_HostDocumentsForNet(aBus.DM_Wires(i), aList);
            }
            int aSectionCount = aBus.DM_SectionCount();
            for (int j = 0; j < aSectionCount; j++)
            {
                GetState_HostDocumentsForNet(aBus.DM_Sections(j), aList);
            }
        
        }

        private static void GetState_HostDocumentsForDocument(IDocument aDocument, AdvancedList aList)
        {
            aList.Add(aDocument);
        }

        private static void GetState_HostDocumentsForComponent(IComponent aComponent, AdvancedList aList)
        {
            // Each sub-part may sit on a different sheet, so all their owner documents are added.
            int aSubPartCount = aComponent.DM_SubPartCount();
            for (int i = 0; i < aSubPartCount; i++)
            {
                if (aComponent.DM_SubParts(i).DM_OwnerDocument() != null)
                {
                    aList.Add(aComponent.DM_SubParts(i).DM_OwnerDocument());
                }
            }
        }

        private static void GetState_HostDocumentsForDMObject(IDMObject aDMObject, AdvancedList aList)
        {
            // For any other object, only its own owner document is added, if it has one.
            if (aDMObject.DM_OwnerDocument() != null)
            {
                aList.Add(aDMObject.DM_OwnerDocument());
            }
        }

        // Процедуру получения списка документов с через которые можно перейти к объекту
        private static void GetState_HostDocuments(IDMObject aDMObject, AdvancedList aList)
        {
            // Objects not valid for navigation add nothing, and ati then has nothing to open for
            // them.
            if (!aDMObject.DM_ValidForNavigation())
            {
                return;
            }
            // A bus is tested before a net, so an object that is both is collected through its
            // wires and sections.
            if (aDMObject is IBus)
            {
                GetState_HostDocumentsForBus((IBus)aDMObject, aList);
                return;
            }
            if (aDMObject is INet)
            {
                GetState_HostDocumentsForNet((INet)aDMObject, aList);
                return;
            }
            if (aDMObject is IDocument)
            {
                GetState_HostDocumentsForDocument((IDocument)aDMObject, aList);
                return;
            }
            if (aDMObject is IComponent)
            {
                GetState_HostDocumentsForComponent((IComponent)aDMObject, aList);
                return;
            }
            GetState_HostDocumentsForDMObject(aDMObject, aList);
        }

        #endregion
    }
}
