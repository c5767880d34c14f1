/*
 * Collects a document's design-model objects and its physical PCB, PCB library and schematic
 * contents into DMObjectList collections of wrappers. Each ComparatorReaders Get method asks the
 * document interface for a count, fetches items by index from 0 to count-1, wraps each one through
 * the WrapperFactory singleton and returns a new list bound to that document. The Read*ToList
 * methods instead create an interface list adapter, let a ReaderPhysical* class fill it, then wrap
 * each entry and append it to a list the caller supplies. Each reader starts or checks its editor
 * server, gets the document's unified data model, and does all of its loading and iterating
 * between BeginRead and EndRead. Nets and components in a PCB are reduced to single objects whose
 * hash is the sum of their members' hashes.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using DMInterfaces = RT_Workspace;
using System.Collections.Generic;
using Interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Holds no state. Every Get method builds and returns a new list, so two calls on the same
    /// document produce two separate lists.
    /// </summary>
    internal static class ComparatorReaders
    {
        /// <summary>
        /// Returns the component classes in the order the document indexes them. The list is empty
        /// when the count is zero.
        /// </summary>
        public static DMObjectList GetComponentClasses(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            // The factory instance is fetched once and reused in the loop. Every item is wrapped
            // through the factory rather than constructed directly.
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            // The count is read once, before the loop, and bounds the index range 0..count-1 used
            // with DM_ComponentClasses.
            int count = aDocument.DocumentIntf.DM_ComponentClassCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IObjectClass cls = aDocument.DocumentIntf.DM_ComponentClasses(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(cls));
            }

            return resultList;
        }

        /// <summary>
        /// Same count-then-index walk as GetComponentClasses, applied to the document's net
        /// classes.
        /// </summary>
        public static DMObjectList GetNetClasses(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_NetClassCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IObjectClass cls = aDocument.DocumentIntf.DM_NetClasses(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(cls));
            }

            return resultList;
        }

        /// <summary>
        /// Wraps each differential pair in document index order. An empty list comes back when the
        /// document reports none.
        /// </summary>
        public static DMObjectList GetDifferentialPairs(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_DifferentialPairCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IDifferentialPair differentialPair =
                    aDocument.DocumentIntf.DM_DifferentialPairs(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(differentialPair));
            }

            return resultList;
        }

        /// <summary>
        /// Same walk applied to differential pair classes. These are class objects, unlike the pair
        /// objects returned by GetDifferentialPairs.
        /// </summary>
        public static DMObjectList GetDifferentialPairClasses(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_DifferentialPairClassCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IObjectClass diffPairClass = aDocument.DocumentIntf.DM_DifferentialPairClasses(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(diffPairClass));
            }

            return resultList;
        }

        /// <summary>
        /// Wraps every room in the document, in index order.
        /// </summary>
        public static DMObjectList GetRooms(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_RoomCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IRoom room = aDocument.DocumentIntf.DM_Rooms(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(room));
            }

            return resultList;
        }

        /// <summary>
        /// Wraps every channel class in the document, in index order.
        /// </summary>
        public static DMObjectList GetChannelClasses(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_ChannelClassCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IObjectClass channelClass = aDocument.DocumentIntf.DM_ChannelClasses(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(channelClass));
            }

            return resultList;
        }

        /// <summary>
        /// Keeps only some rules and then sorts them, so the result is ordered by RulesComparer's
        /// keys rather than by document index.
        /// </summary>
        public static DMObjectList GetRules(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);

            int count = aDocument.DocumentIntf.DM_RuleCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IRule rule = aDocument.DocumentIntf.DM_Rules(i);
                // A rule is kept when it is defined by the logical document or is not advanced. An
                // advanced rule that is not defined by the logical document is dropped. A
                // non-advanced rule is kept either way.
                if (DMObjectHelper.GetDefinedByLogicalDocument(rule) || !rule.DM_IsAdvanced())
                {
                    resultList.Add(WrapperFactory.Instance.GetOrCreateWrapper(rule));
                }
            }

            // Sorting happens after filtering, so only kept rules take part. Rules that tie on
            // every key keep no guaranteed relative order.
            resultList.Sort(new RulesComparer());
            return resultList;
        }

        /// <summary>
        /// Wraps each class cluster in document index order.
        /// </summary>
        public static DMObjectList GetClassClusters(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            WrapperFactory wrapperFactory = WrapperFactory.Instance;

            int count = aDocument.DocumentIntf.DM_ClassClusterCount();
            for (int i = 0; i < count; i++)
            {
                DMInterfaces.IObjectClassCluster cluster = aDocument.DocumentIntf.DM_ClassClusters(i);
                resultList.Add(wrapperFactory.GetOrCreateWrapper(cluster));
            }

            return resultList;
        }

        /// <summary>
        /// Always returns exactly two entries in a fixed order: the clearances matrix first, then
        /// the same-clearances matrix. No count is involved.
        /// </summary>
        public static DMObjectList GetClearancesMatrixes(Document aDocument)
        {
            DMObjectList resultList = new DMObjectList(aDocument);
            DMObject clearancesMatrix = WrapperFactory.Instance.GetOrCreateWrapper(aDocument.DocumentIntf.DM_ClearancesMatrix());
            resultList.Add(clearancesMatrix);
            DMObject sameClearancesMatrix = WrapperFactory.Instance.GetOrCreateWrapper(aDocument.DocumentIntf.DM_SameClearancesMatrix());
            resultList.Add(sameClearancesMatrix);
            return resultList;
        }

        /// <summary>
        /// Uses DM_xSignalClassesCount and DM_xSignalClass for the count and the indexed fetch,
        /// with the same 0..count-1 walk.
        /// </summary>
        public static DMObjectList GetxSignalClasses(Document aDocument)
        {
            DMObjectList xSignalClasses = new DMObjectList(aDocument);
            int nCount = aDocument.DocumentIntf.DM_xSignalClassesCount();
            for (int i = 0; i < nCount; i++)
            {
                DMInterfaces.IxSignalClass xSignalClass = aDocument.DocumentIntf.DM_xSignalClass(i);
                xSignalClasses.Add(WrapperFactory.Instance.GetOrCreateWrapper(xSignalClass));
            }
            return xSignalClasses;
        }

        /// <summary>
        /// Wraps each xNet in index order, using DM_xNetsCount and DM_xNet.
        /// </summary>
        public static DMObjectList GetxNets(Document aDocument)
        {
            DMObjectList xSignalClasses = new DMObjectList(aDocument);
            int nCount = aDocument.DocumentIntf.DM_xNetsCount();
            for (int i = 0; i < nCount; i++)
            {
                DMInterfaces.IxNet net = aDocument.DocumentIntf.DM_xNet(i);
                xSignalClasses.Add(WrapperFactory.Instance.GetOrCreateWrapper(net));
            }
            return xSignalClasses;
        }

        /// <summary>
        /// Wraps each xNet class in index order, using DM_xNetClassesCount and DM_xNetClass.
        /// </summary>
        public static DMObjectList GetxNetClasses(Document aDocument)
        {
            DMObjectList xSignalClasses = new DMObjectList(aDocument);
            int nCount = aDocument.DocumentIntf.DM_xNetClassesCount();
            for (int i = 0; i < nCount; i++)
            {
                DMInterfaces.IxNetClass netClass = aDocument.DocumentIntf.DM_xNetClass(i);
                xSignalClasses.Add(WrapperFactory.Instance.GetOrCreateWrapper(netClass));
            }
            return xSignalClasses;
        }

        /// <summary>
        /// Reuse blocks sit behind a separate container object. When the document returns no
        /// container, the result is an empty list rather than an error.
        /// </summary>
        public static DMObjectList GetReuseBlocks(Document aDocument)
        {
            DMObjectList exObjectsList = new DMObjectList(aDocument);
            DMInterfaces.IReuseBlocks reuseBlocksData = aDocument.DocumentIntf.DM_ReuseBlocks();
            if (reuseBlocksData == null)
                return exObjectsList;

            // The count and the indexed fetch go through the container, not through the document
            // interface.
            int nCount = reuseBlocksData.DM_GetReuseBlockCount();
            for (int i = 0; i < nCount; i++)
            {
                DMInterfaces.IReuseBlock reuseBlock = reuseBlocksData.DM_GetReuseBlockByIndex(i);
                exObjectsList.Add(WrapperFactory.Instance.GetOrCreateWrapper(reuseBlock));
            }
            return exObjectsList;
        }

        /// <summary>
        /// The document interface is held in a local and used for both the count and each indexed
        /// fetch.
        /// </summary>
        public static DMObjectList GetConstraintManagerDatas(Document aDocument)
        {
            DMObjectList exObjectsList = new DMObjectList(aDocument);
            DMInterfaces.IDocument doc = aDocument.DocumentIntf;
            int nCount = doc.DM_ConstraintManagerDatasCount();
            for (int i = 0; i < nCount; i++)
            {
                DMInterfaces.IConstraintManagerData constraintManagerData = doc.DM_ConstraintManagerData(i);
                exObjectsList.Add(WrapperFactory.Instance.GetOrCreateWrapper(constraintManagerData));
            }

            return exObjectsList;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so calling twice with the same list
        /// adds the PCB objects twice.
        /// </summary>
        public static void ReadPcbExternalObjectsToList(Document document, DMObjectList list)
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter externalObjects
                = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

            ReaderPhysicalPCB readerPCB = new ReaderPhysicalPCB(document.DocumentIntf);
            // Run fills the adapter. When Run returns early (no server, no data model, load
            // failure), the adapter stays empty and nothing is appended.
            readerPCB.Run(externalObjects);
            int nCount = externalObjects.GetCount();
            for (int i = 0; i < nCount; i++)
            {
                // Entries are taken as IWrapper, which matches the external objects
                // ReaderPhysicalPCB adds.
                RT_Workspace.IWrapper cmpWrapper = externalObjects.Get(i) as RT_Workspace.IWrapper;
                list.Add(WrapperFactory.Instance.GetOrCreateWrapper(cmpWrapper));
            }
        }

        /// <summary>
        /// Fills the caller's list with hashed library objects produced by ReaderPhysicalPCBLib.
        /// The list is appended to, not cleared.
        /// </summary>
        public static void ReadPcbLibHashedObjectsToList(Document document, DMObjectList list)
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter externalObjects
                = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

            ReaderPhysicalPCBLib readerPCBLib = new ReaderPhysicalPCBLib(document.DocumentIntf);
            readerPCBLib.Run(externalObjects);
            int nCount = externalObjects.GetCount();
            for (int i = 0; i < nCount; i++)
            {
                // Library entries are read back as IDMObject, which is the type
                // ReaderPhysicalPCBLib inserts them as.
                RT_Workspace.IDMObject compDmObj = externalObjects.Get(i) as RT_Workspace.IDMObject;
                list.Add(WrapperFactory.Instance.GetOrCreateWrapper(compDmObj));
            }
        }

        public static void ReadSchExternalObjectsToList(Document document, DMObjectList list)
        {
            // The reader may run on a different document than the one passed in.
            RT_Workspace.IDocument docToUse = document.DocumentIntf;
            // For a DDM object, the project's original document at the same full path is read
            // instead, and it is that document the schematic reader loads and iterates.
            if (docToUse.DM_IsDDMObject())
                docToUse = docToUse.DM_Project().DM_GetOriginalDocumentFromPath(docToUse.DM_FullPath());

            RT_InterfaceListAdapter.IInterfaceListAdapter externalObjects
                = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            // The reader is built on the possibly substituted document, so the entities it creates
            // belong to that document.
            ReaderPhysicalSchematic readerSCH = new ReaderPhysicalSchematic(docToUse);
            readerSCH.Run(externalObjects);
            int nCount = externalObjects.GetCount();
            for (int i = 0; i < nCount; i++)
            {
                RT_Workspace.IWrapper cmpWrapper = externalObjects.Get(i) as RT_Workspace.IWrapper;
                list.Add(WrapperFactory.Instance.GetOrCreateWrapper(cmpWrapper));
            }
        }

        /// <summary>
        /// Same pattern as the PCB library reader, using ReaderPhysicalSchLib. Entries come back as
        /// IDMObject.
        /// </summary>
        public static void ReadSchLibHashedObjectsToList(Document document, DMObjectList list)
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter externalObjects
                = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

            ReaderPhysicalSchLib readerSchLib = new ReaderPhysicalSchLib(document.DocumentIntf);
            readerSchLib.Run(externalObjects);
            int nCount = externalObjects.GetCount();
            for (int i = 0; i < nCount; i++)
            {
                RT_Workspace.IDMObject compDmObj = externalObjects.Get(i) as RT_Workspace.IDMObject;
                list.Add(WrapperFactory.Instance.GetOrCreateWrapper(compDmObj));
            }
        }

        /// <summary>
        /// Applies only to harness documents. Any other document type yields an empty list.
        /// </summary>
        public static DMObjectList GetHarnessNoConnectObjects(Document document)
        {
            DMObjectList exObjectsList = new DMObjectList(document);
            DMInterfaces.IHarnessDocument harnessDoc = document.DocumentIntf as DMInterfaces.IHarnessDocument;
            if (harnessDoc == null)
                return exObjectsList;

            // The count is evaluated once, in the for initializer. Each no-connect is wrapped and
            // added in index order.
            for (int i = 0, count = harnessDoc.DM_NoConnectCount(); i < count; ++i)
                exObjectsList.Add(WrapperFactory.Instance.GetOrCreateWrapper(harnessDoc.DM_NoConnects(i)));
            return exObjectsList;
        }

        /// <summary>
        /// Orders rules by RuleKind, then by UniqueId, Attributes, RuleName, Scope1Expression,
        /// Scope2Expression and Description. The first key that differs decides the result.
        /// </summary>
        private class RulesComparer : Comparer<DMObject>
        {
            #region IComparer<DMObject> Members

            public override int Compare(DMObject aRule1, DMObject aRule2)
            {
                // When either argument is not a Rule, the comparer returns 0 and treats the pair
                // as equal instead of throwing.
                Rule rule1 = aRule1 as Rule;
                if (rule1 == null)
                    return 0;

                Rule rule2 = aRule2 as Rule;
                if (rule2 == null)
                    return 0;

                // Example: two rules of the same kind give 0 here, so UniqueId decides next. If
                // those also match, Attributes is compared, and so on down the chain.
                int nCompare = rule1.RuleKind.CompareTo(rule2.RuleKind);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.UniqueId, rule2.UniqueId);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.Attributes, rule2.Attributes);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.RuleName, rule2.RuleName);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.Scope1Expression, rule2.Scope1Expression);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.Scope2Expression, rule2.Scope2Expression);

                if (nCompare == 0)
                    nCompare = DXP.Utils.AlphaNumericComparator.Compare(rule1.Description, rule2.Description);

                // 0 is returned only when every key matches.
                return nCompare;
            }

            #endregion
        }
    }

    /// <summary>
    /// Implements the IReaderPhysical interface for reading physical PCB documents
    /// and performing conversion from RT_PCB PCB objects to DataModelObjects
    /// for comparison and external object lists.
    /// </summary> 

    public class ReaderPhysicalPCB : WS_Interfaces.IReaderPhysical
    {
        //
        //    Constructor
        //
        public ReaderPhysicalPCB(DMInterfaces.IDocument aDocument)
        {
            // Only stores the document. All loading and reading happens in Run.
            document = aDocument;
        }

        //
        //  IReaderPhysical Implementation
        //

        // Read the IPCB_Primitives from the specified PCB document and place
        // the resulting external objects into the list
        // specified.
        //
        public void Run(RT_InterfaceListAdapter.IInterfaceListAdapter aExternalObjects)
        {
            // Starts the PCB server when it is not running. If it is still absent afterwards, Run
            // returns and adds nothing.
            if (PCB.GlobalVars.PCBServer == null)
            {
                DXP.GlobalVars.Client.StartServer("PCB");
                if (PCB.GlobalVars.PCBServer == null)
                    return;
            }

            // Get the data model that defines how to read the PCB document
            RT_Workspace.IUnifiedDataModel dataModel = UDMUtils.GetDocumentDataModel(document);
            // Returning here happens before BeginRead, so no EndRead is owed.
            if (dataModel == null)
                return;

            // Instruct the data model to read information from the physical document
            dataModel.BeginRead();
            // The finally block pairs EndRead with BeginRead on every exit path, including the
            // early return after a failed SmartLoad.
            try
            {
                // Load the document
                if (!document.DM_SmartLoad())
                    return;

                // Request the IPCB_Board interface from the data model. Note that any
                // data model that understands PCB Documents will support the IPCB_Board
                // document interface. Therefore PCBs created by any import plugin will work
                // with this code
                object aDocumentInterface;
                // The data model hands back the document interface through an untyped out
                // parameter, so it must be cast to IPCB_Board.
                if (dataModel.SupportsDocumentInterface(document.DM_DocumentID(), out aDocumentInterface))
                {
                    RT_PCB.IPCB_Board pcbBoard = aDocumentInterface as RT_PCB.IPCB_Board;

                    if (pcbBoard != null)
                    {
                        // The early return skips the error message below. Only a successful board
                        // read avoids it.
                        this.ReadPcb(pcbBoard, aExternalObjects);
                        DMObjectHelper.CreatePCBEntity(document, pcbBoard);
                        return;
                    }
                }

                // Reached when the interface is unsupported or is not a board. A SmartLoad failure
                // returns earlier and shows no error.
                DXP.Utils.ShowError("Document not loaded: " + document.DM_FileName(), "");
            }
            finally
            {
                dataModel.EndRead();
            }
        }


        //  Private routines to convert RT_PCB primitives into DataModel primitives
        //
        void ReadPcb(RT_PCB.IPCB_Board aPcbBoard, RT_InterfaceListAdapter.IInterfaceListAdapter aExternalObjects)
        {
            // Walks every board object, turning each one that passes ObjectValidForCompare into an
            // external object.
            DMObjectHelper.CreatePCBEntity(document, aPcbBoard);

            // The iterator is destroyed in the finally block, so an exception during conversion
            // does not leave it alive.
            RT_PCB.IPCB_BoardIterator pcbIterator = aPcbBoard.BoardIterator_Create();
            try
            {
                // No filter is applied at the iterator. Selection is done entirely by
                // ObjectValidForCompare.
                pcbIterator.SetState_FilterAll();
                RT_PCB.IPCB_Primitive pcbObj = pcbIterator.FirstPCBObject();

                while (pcbObj != null)
                {
                    if (ObjectValidForCompare(pcbObj))
                    {
                        // Groups get their X/Y size state set before conversion, so the factory
                        // sees the updated size.
                        RT_PCB.IPCB_Group pcbGroup = pcbObj as RT_PCB.IPCB_Group;
                        if (pcbGroup != null)
                            pcbGroup.SetState_XSizeYSize();

                        // Every accepted primitive gets a new external object, filled in by the
                        // factory from the primitive.
                        DMInterfaces.IWrapper cmp = DMObjectHelper.CreateExternalObject(document);
                        dataModelFactory.UpdateExternalObjectFromPcbObject(cmp, pcbObj);

                        // Net processing
                        RT_PCB.IPCB_Net pcbNet = pcbObj as RT_PCB.IPCB_Net;
                        // For a net, ProcessNet adds its members' hashes into this object's hash.
                        if (pcbNet != null)
                            ProcessNet(pcbNet, cmp);

                        // Component processing
                        RT_PCB.IPCB_Component pcbComp = pcbObj as RT_PCB.IPCB_Component;
                        // For a component, ProcessComp adds its child primitives' hashes into this
                        // object's hash.
                        if (pcbComp != null)
                            ProcessComp(pcbComp, cmp);

                        if (cmp != null)
                        {
                            DMInterfaces.IWrapper wr = cmp;
                            // Only top-level accepted objects are added to the output. Net members
                            // and component children live only in their parent's hash.
                            aExternalObjects.Add(wr);
                        }
                        else
                            cmp = null;
                    }

                    // Advancing stays outside the validity check, so rejected objects are skipped
                    // without ending the walk.
                    pcbObj = pcbIterator.NextPCBObject();
                }
            }
            finally
            {
                // Destroyed by ref.
                aPcbBoard.BoardIterator_Destroy(ref pcbIterator);
            }
        }

        // Determine whether to create an external object from this pcb object
        //
        bool ObjectValidForCompare(RT_PCB.IPCB_Primitive pcbObject)
        {
            // bail if pcb object has been created as part of polygon or component
            if (pcbObject.GetState_InComponent())
                return false;

            // Polygon members are excluded because they are reached through their parent.
            if (pcbObject.GetState_InPolygon())
                return false;

            // Coordinate and dimension members are excluded for the same reason.
            if (pcbObject.GetState_InCoordinate())
                return false;

            if (pcbObject.GetState_InDimension())
                return false;

            RT_PCB.TObjectId objectId = pcbObject.GetState_ObjectID();

            // Pads, vias and arcs that belong to a net are rejected. Other in-net kinds pass this
            // check and continue to the set test below.
            if (pcbObject.GetState_InNet())
            {
                if (objectId == RT_PCB.TObjectId.ePadObject || objectId == RT_PCB.TObjectId.eViaObject
                    || objectId == RT_PCB.TObjectId.eArcObject)
                    return false;
            }

            // pcb object was created alongside better object type
            RT_PCB.TObjectSet objSet = new RT_PCB.TObjectSet(RT_PCB.Consts.AllPrimitives);
            // The accepted set is AllPrimitives plus nets and components, minus differential
            // pairs. A differential pair is therefore always rejected, and nets and components are
            // accepted.
            objSet.Set(RT_PCB.TObjectId.eNetObject);
            objSet.Unset(RT_PCB.TObjectId.eDifferentialPairObject);
            objSet.Set(RT_PCB.TObjectId.eComponentObject);
            // Any object id outside the set is rejected.
            if (!objSet.ContainsValue(objectId))
                return false;

            return true;
        }

        // walk over items in net and hash them
        //
        void ProcessNet(RT_PCB.IPCB_Net net, DMInterfaces.IWrapper externalObject)
        {
            // Each net member is converted to its own external object only so its hash can be
            // read. That object is never added to the output.
            RT_PCB.IPCB_GroupIterator netItemIterator = net.GroupIterator_Create();
            try
            {
                netItemIterator.SetState_FilterAll();
                RT_PCB.IPCB_Primitive pcbObjNi = netItemIterator.FirstPCBObject();
                while (pcbObjNi != null)
                {
                    DMInterfaces.IWrapper exObjectNi = DMObjectHelper.CreateExternalObject(document);
                    dataModelFactory.UpdateExternalObjectFromPcbObject(exObjectNi, pcbObjNi);

                    // Example: a net hash of 10 with members hashing 3 and 4 ends at 17. Because
                    // addition ignores order, member iteration order does not change the result.
                    int nOldHashCode = DMObjectHelper.GetHash(externalObject);
                    int nNetItemHash = DMObjectHelper.GetHash(exObjectNi);
                    DMObjectHelper.SetHash(externalObject, nOldHashCode + nNetItemHash);

                    pcbObjNi = netItemIterator.NextPCBObject();
                }
            }
            finally
            {
                // The group iterator is destroyed in the finally block even when hashing throws.
                net.GroupIterator_Destroy(ref netItemIterator);
            }
        }

        // walk components and hash the contained primitives
        //
        void ProcessComp(RT_PCB.IPCB_Component comp, DMInterfaces.IWrapper externalObject)
        {
            // Folds every child primitive's hash into the component's external object, then zeroes
            // the child's hash.
            RT_PCB.IPCB_GroupIterator pcbGroupIter = comp.GroupIterator_Create();
            try
            {
                pcbGroupIter.SetState_FilterAll();
                RT_PCB.IPCB_Primitive pcbObject = pcbGroupIter.FirstPCBObject();

                while (pcbObject != null)
                {
                    DMInterfaces.IWrapper externalChild = DMObjectHelper.CreateExternalObject(document);
                    dataModelFactory.UpdateExternalObjectFromPcbObject(externalChild, pcbObject);

                    // The hash of each child is added to the hash of the parent component
                    int nOldHashCode = DMObjectHelper.GetHash(externalObject);
                    int nChildHash = DMObjectHelper.GetHash(externalChild);
                    // Example: a component hash of 100 and children hashing 5 and 7 ends at 112,
                    // whatever order the children come in.
                    DMObjectHelper.SetHash(externalObject, nOldHashCode + nChildHash);

                    // The child is already counted in the component hash, so reset its own hash to 0
                    DMObjectHelper.SetHash(externalChild, 0);

                    pcbObject = pcbGroupIter.NextPCBObject();
                }
            }
            finally
            {
                // Destroys the group iterator by ref.
                comp.GroupIterator_Destroy(ref pcbGroupIter);
            }
        }

        //
        //  Private Fields
        //

        // The document that is being read/converted to DM objects
        private RT_Workspace.IDocument document;

        // The object in the Melnotro Designer system that is responsible for converting RT_PCB
        // objects to Data Model objects
        private readonly Interfaces.IDataModelObjectFactory dataModelFactory = Core.IoCProvider.Resolve<Interfaces.IDataModelObjectFactory>();
    }

    /// <summary>
    /// Reads a PCB library into hashed objects, one per library component, each with a tree of
    /// contained objects built from its group children.
    /// </summary>
    public class ReaderPhysicalPCBLib : WS_Interfaces.IReaderPhysical
    {
        //
        //  Constructor
        //
        public ReaderPhysicalPCBLib(DMInterfaces.IDocument aDocument)
        {
            // Stores the document for Run.
            document = aDocument ;
        }

        //
        //  IReaderPhysical Implementation
        //
        public void Run(RT_InterfaceListAdapter.IInterfaceListAdapter aHashedObjects)
        {
            // Same server start-up as ReaderPhysicalPCB. If the server is still missing, nothing
            // is added.
            if (PCB.GlobalVars.PCBServer == null)
            {
                DXP.GlobalVars.Client.StartServer("PCB");
                if (PCB.GlobalVars.PCBServer == null)
                    return;
            }

            // Get the data model that defines how to read the PCB document
            RT_Workspace.IUnifiedDataModel dataModel = UDMUtils.GetDocumentDataModel(document);
            if (dataModel == null)
                return;

            // BeginRead is paired with EndRead in the finally block. A load failure or a
            // non-library interface leaves the adapter empty and shows no error.
            dataModel.BeginRead();
            try
            {
                // Load the document
                if (!document.DM_SmartLoad())
                    return;

                // Request the IPCB_Library interface from the data model.
                object aDocumentInterface;
                // The interface must cast to IPCB_Library. Anything else is skipped silently.
                if (dataModel.SupportsDocumentInterface(document.DM_DocumentID(), out aDocumentInterface))
                {
                    RT_PCB.IPCB_Library aPCBLib = aDocumentInterface as RT_PCB.IPCB_Library;
                    if (aPCBLib != null)
                        ReadPCBLib(aPCBLib, aHashedObjects);
                }
            }
            finally
            {
                dataModel.EndRead();
            }
            // Reached on every path after EndRead has run.
            return;
        }

        //  Private routines to convert RT_PCB primitives into DataModel primitives
        //
        void ReadPCBLib(RT_PCB.IPCB_Library aPCBLib, RT_InterfaceListAdapter.IInterfaceListAdapter aHashedObjects)
        {
            // The factory is resolved on each call rather than held in a field.
            WS_Interfaces.IDataModelObjectFactory dataModelFactory = Core.IoCProvider.Resolve<WS_Interfaces.IDataModelObjectFactory>()
  ;

            // The following call will make library footprint PCB objects to be kept in sync with the selected one in IPCB_LibComponent
            // i.e. if the PCB Library editor has only one library footprint object still it will keep that object in sync with the selected IPCB_LibComponent
            // The IPCB_LibComponent is the object which retrieved by PCBServer.GetCurrentPCBLibrary().GetState_CurrentComponent()
            // After this function the modification what has been done for IPCB_LibComponent will be visible for the library footprint as well
            DMObjectHelper.CreatePCBEntity(document, aPCBLib.GetState_Board());

            // The status bar push here is matched by the pop in the finally block at the end.
            DXP.Utils.StatusBarPushStatus();
            // The progress range is GetComponentCount, which counts every primitive the library
            // iterator yields. PercentUpdate fires once per primitive below, so steps and range
            // match.
            DXP.Utils.PercentInit("Fetching PCB Library Data (" + document.DM_FileName() + ")", GetComponentCount(aPCBLib));
            // The current component's primitives are moved back from the board before iterating
            // and moved onto the board again in the finally block.
            RT_PCB.IPCB_LibComponent libComponent = aPCBLib.GetState_CurrentComponent();


            if (libComponent != null)
                libComponent.TransferAllPrimitivesBackFromBoard();
            try
            {
                // The library iterator uses a filter-all state, so every library object is
                // visited.
                RT_PCB.IPCB_LibraryIterator libIterator = aPCBLib.LibraryIterator_Create();
                libIterator.SetState_FilterAll();

                RT_PCB.IPCB_Primitive primObj = libIterator.FirstPCBObject();
                while (primObj != null)
                {
                    // Only library components produce hashed objects. Other objects just advance
                    // the progress.
                    RT_PCB.IPCB_LibComponent comp = primObj as RT_PCB.IPCB_LibComponent;
                    if (comp != null)
                    {
                        // Size state is updated before hashing, so the hash reflects it.
                        comp.SetState_XSizeYSize();

                        // Hashed object construction no longer performs tree walking merging, left to PCB external lib file
                        WS_Interfaces.IHashedPCBObject compObject = dataModelFactory.CreateHashedObjectFromPcbObject(document, primObj);
                        // The contained-object tree is built before UpdateAllHashCodes, so the
                        // hash update runs over the complete tree.
                        ProcessPCBObject(primObj, compObject);
                        compObject.UpdateAllHashCodes(primObj);

                        // Need to downcast to the base class IDMObject before inserting into list as list.add
                        // will always select add(object value) (prior to RT workspace split IDMObject and IDMDocumentBase weren't
                        // split and object was the only base interface so IDMObject was acceptable but since the split
                        // the IDMObject is seen as psuedo/nativeimpl and limited in use/track by .Net

                        RT_Workspace.IDMObject wrp = compObject as RT_Workspace.IDMObject; 
                        if (wrp != null)
                        {
                            aHashedObjects.Add(wrp);
                        }
                        else
                            compObject = null;
                    }
                    // Runs for every primitive, component or not, matching the count used in
                    // PercentInit.
                    DXP.Utils.PercentUpdate();
                    primObj = libIterator.NextPCBObject();
                }
                aPCBLib.LibraryIterator_Destroy(ref libIterator);
            }
            finally
            {
                // Restores the current component's primitives to the board, even when reading
                // threw.
                if (libComponent != null)
                    libComponent.TransferAllPrimitivesOntoBoard();
                // Closes the progress display and pops the status entry pushed earlier.
                DXP.Utils.PercentFinish();
                DXP.Utils.StatusBarPopStatus();
            }
        }

        /// <summary>
        /// Counts all objects yielded by a separate filter-all library iterator. The result is 0
        /// for an empty library.
        /// </summary>
        int GetComponentCount(RT_PCB.IPCB_Library aPCBLib)
        {
            int nCount = 0;

            RT_PCB.IPCB_LibraryIterator libIterator = aPCBLib.LibraryIterator_Create();
            try
            {
                libIterator.SetState_FilterAll();
                RT_PCB.IPCB_Primitive primObj = libIterator.FirstPCBObject();

                while (primObj != null)
                {
                    nCount++;
                    primObj = libIterator.NextPCBObject();
                }
            }
            finally
            {
                // The counting iterator is destroyed in the finally block, separately from the one
                // used for reading.
                aPCBLib.LibraryIterator_Destroy(ref libIterator);
            }

            return nCount;
        }

        // Create sub-objects in pads
        //
        void ProcessPCBObject(RT_PCB.IPCB_Primitive aPCBObject, WS_Interfaces.IHashedPCBObject aHashedPCBObject)
        {
            // Recursively mirrors group nesting into contained hashed objects. A non-group
            // primitive has no children and ends that branch.
            RT_PCB.IPCB_Group pcbGroup = aPCBObject as RT_PCB.IPCB_Group;
            if (pcbGroup == null)
                return;

            RT_PCB.IPCB_GroupIterator compGroupIterator = pcbGroup.GroupIterator_Create();

            try
            {
                compGroupIterator.SetState_FilterAll();
                RT_PCB.IPCB_Primitive childPrimitive = compGroupIterator.FirstPCBObject();
                while (childPrimitive != null)
                {
                    // Each child is registered under its parent's hashed object before recursing,
                    // so the tree depth matches the group nesting.
                    WS_Interfaces.IHashedPCBObject childHashedPCBObject =
                        aHashedPCBObject.AddContainedObject(document, childPrimitive);

                    ProcessPCBObject(childPrimitive, childHashedPCBObject);

                    childPrimitive = compGroupIterator.NextPCBObject();
                }
            }
            finally
            {
                // Each level destroys its own iterator, so nested iterators are released innermost
                // first.
                pcbGroup.GroupIterator_Destroy(ref compGroupIterator);
            }
        }

        //
        //  Private Fields
        //
        private DMInterfaces.IDocument document;
    }
    /// <summary>
    /// Implements the IReaderPhysical interface for reading a physical schematic document
    /// and performing conversion from RT_SCH schematic objects to DataModelObjects
    /// for comparison and external object lists.
    /// </summary>
    public class ReaderPhysicalSchematic : WS_Interfaces.IReaderPhysical
    {
        //
        //  Constructor
        //
        public ReaderPhysicalSchematic(DMInterfaces.IDocument aDocument)
        {
            // Stores the document. The output adapter is set later, in Run.
            document = aDocument;
        }

        //  IReaderPhysical Implementation
        //
        public void Run(RT_InterfaceListAdapter.IInterfaceListAdapter aExternalObjects)
        {
            // Unlike the PCB readers, this one does not start the server. If it is absent, Run
            // returns and adds nothing.
            if (SCH.GlobalVars.SchServer == null)
                return;

            // Get the data model that defines how to read the schematic document
            RT_Workspace.IUnifiedDataModel dataModel = UDMUtils.GetDocumentDataModel(document);
            if (dataModel == null)
                return;

            // Instruct the data model to read information from the physical document
            dataModel.BeginRead();
            // EndRead in the finally block pairs with BeginRead on every exit, including a failed
            // SmartLoad.
            try
            {
                // Load the document
                if (!document.DM_SmartLoad())
                    return;

                // Request the ISch_Sheet interface from the data model.
                object aDocumentInterface;
                // Only an ISch_Sheet interface leads to reading. Anything else leaves the adapter
                // empty.
                if (dataModel.SupportsDocumentInterface(document.DM_DocumentID(), out aDocumentInterface))
                {
                    Rt_Schematic.ISch_Sheet schSheet = aDocumentInterface as Rt_Schematic.ISch_Sheet;

                    if (schSheet != null)
                    {
                        // The adapter is kept in a field because ReadSheet writes to it. It must
                        // be assigned before ReadSheet runs.
                        externalObjects = aExternalObjects;
                        this.ReadSheet(schSheet);
                    }
                }
            }
            finally
            {
                dataModel.EndRead();
            }
        }


        //  Private routines to convert RT_SCH primitives into DataModel primitives
        //
        private void ReadSheet(Rt_Schematic.ISch_Sheet aSchSheet)
        {
            // Resolves the factory that fills each external object from a schematic object.
            WS_Interfaces.IDataModelObjectFactory dataModelFactory = Core.IoCProvider.Resolve<WS_Interfaces.IDataModelObjectFactory>();
            
            // The schematic entity is created and the sheet extents are recorded before any
            // objects are read.
            DMObjectHelper.CreateSCHEntity(document, aSchSheet, true);
            GetSheetExtents(aSchSheet);

            Rt_Schematic.ISch_Iterator schIterator = aSchSheet.SchIterator_Create();
            try
            {
                // We only walk the first level children of the sheet
                schIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                // Only spatial object kinds pass the filter, and together with first-level depth,
                // children of those objects are not visited.
                Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray);
                schIterator.AddFilter_ObjectSet(ref objectSet);

                // The walk continues while the iterator's result casts to ISch_GraphicalObject.
                Rt_Schematic.ISch_GraphicalObject schObj = schIterator.FirstSchObject() as Rt_Schematic.ISch_GraphicalObject;
                // walk all first level graphical objects
                while (schObj != null)
                {
                    // Objects rejected by ShouldCreateExternalObject are skipped, but the walk
                    // goes on.
                    if (this.ShouldCreateExternalObject(schObj))
                    {
                        DMInterfaces.IWrapper cmp = DMObjectHelper.CreateExternalObject(document);
                        // The factory fills the new external object from the schematic object.
                        dataModelFactory.UpdateExternalObjectFromSchObject(cmp, schObj);

                        if (cmp != null)
                        {
                            DMInterfaces.IWrapper wr = cmp;
                            externalObjects.Add(wr);
                        }
                        else
                            cmp = null;
                    }

                    // Fetches the next object with the same cast as the first.
                    schObj = schIterator.NextSchObject() as Rt_Schematic.ISch_GraphicalObject;
                }
            }
            finally
            {
                // The iterator is destroyed in the finally block.
                aSchSheet.SchIterator_Destroy(ref schIterator);
            }
        }

        /// <summary>
        /// Records sheet size and zones on the document, from the sheet's custom values or from the
        /// server preferences for its sheet style, then swaps width and height for portrait.
        /// </summary>
        void GetSheetExtents(Rt_Schematic.ISch_Sheet aSchSheet)
        {
            if (aSchSheet.GetState_UseCustomSheet())
            {
                DMObjectHelper.SetSheetSize(document, aSchSheet.GetState_CustomX(), aSchSheet.GetState_CustomY());
                DMObjectHelper.SetSheetZones(document, aSchSheet.GetState_CustomXZones(), aSchSheet.GetState_CustomYZones());
            }
            else
            {
                // The preferences come from the schematic server, which Run has already checked is
                // present.
                Rt_Schematic.ISch_Preferences schPrefs = SCH.GlobalVars.SchServer.GetState_SchPreferences();
                Rt_Schematic.TSheetStyle sheetStyle = aSchSheet.GetState_SheetStyle();
                DMObjectHelper.SetSheetSize(document, schPrefs.Get_SheetStyle_XSize(sheetStyle), schPrefs.Get_SheetStyle_YSize(sheetStyle));
                DMObjectHelper.SetSheetZones(document, schPrefs.Get_SheetStyle_XZones(sheetStyle), schPrefs.Get_SheetStyle_YZones(sheetStyle));
            }

            // Set unconditionally, after the size and zones, whichever branch was taken.
            DMObjectHelper.SetOldSheetValues(document, 1, 1);

            // Switch X-Y when in vertical
            if (aSchSheet.GetState_WorkspaceOrientation() == Rt_Schematic.TSheetOrientation.ePortrait)
            {
                // The current size is read back from the document and stored with X and Y
                // exchanged. Example: X=1000, Y=800 becomes X=800, Y=1000.
                int nSheetX = document.DM_SheetSizey();
                int nSheetY = document.DM_SheetSizeX();
                DMObjectHelper.SetSheetSize(document, nSheetX, nSheetY);
            }
        }

        // Determine whether to create an external object WS_Interfaces.IExternalObject from this schematic object
        //
        bool ShouldCreateExternalObject(Rt_Schematic.ISch_GraphicalObject aSchObject)
        {
            // Only parameters can be rejected. A parameter is skipped when its name matches the
            // system names for time, modified date, project version or BOM project version. Every
            // other object is accepted.
            Rt_Schematic.ISch_Parameter schParam = aSchObject as Rt_Schematic.ISch_Parameter;
            if (schParam != null)
            {
                string aParameterName = schParam.GetState_Name();
                if (DXP.StringUtils.SameText(aParameterName, RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSystemParameter_Time])
                     || DXP.StringUtils.SameText(aParameterName, RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSystemParameter_ModifiedDate])
                     || DXP.StringUtils.SameText(aParameterName, RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSP_ProjectVersion])
                     || DXP.StringUtils.SameText(aParameterName, RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSP_BOM_ProjectVersion])
                    )
                    return false;
                // If these are in the schematic, they are probably bogus anyway, skip them
            }
            // Non-parameter objects, and parameters with other names, always produce an external
            // object.
            return true;
        }

        //
        //  Private Fields
        //
        private DMInterfaces.IDocument document;
        /// <summary>
        /// Assigned by Run just before ReadSheet, which reads it. Until Run has reached that point
        /// it is unset.
        /// </summary>
        private RT_InterfaceListAdapter.IInterfaceListAdapter externalObjects;
    }
}
