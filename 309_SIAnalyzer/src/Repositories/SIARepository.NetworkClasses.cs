/*
 * Builds the analyzer's model of network classes from the open board, then drives board
 * highlighting and data loading for the nets in those classes. LoadNetworkClasses walks the
 * board's class objects and keeps net, differential-pair and component classes. It passes the
 * pairs of board class and class model to CombineWithNets, which walks single nets, then
 * differential pairs, then pin-pair signals, and attaches a constraints wrapper to a class model
 * for each membership it finds. Pin-pair signals that belong to differential pairs are gathered
 * per pair and matched positive to negative at the end. The Show and Reset methods put board
 * primitives on the board's highlight list and navigate to them, while LoadNetsItems loads
 * transmission-line data for signals, then for nets, and only then checks violations.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Mediator.Messages;
using SIAnalyzer.Contracts.Mediator.Messages.BlockingOperation;
using SIAnalyzer.Contracts.Mediator.Messages.CriticalNet;
using SIAnalyzer.Contracts.Mediator.Messages.Document;
using SIAnalyzer.Contracts.Mediator.Messages.NetItemSelection;
using SIAnalyzer.Contracts.Mediator.Messages.PeakCapacityPlotWindow;
using SIAnalyzer.Contracts.Mediator.Messages.SignalAnalysisWindow;
using SIAnalyzer.Contracts.Mediator.Messages.SimulatedNetProbing;
using SIAnalyzer.Contracts.Mediator.Messages.SimulationResultsProcessing.Settings;
using SIAnalyzer.Contracts.PcbAdapter;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.DataModel.Objects.NetItemIds;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using static SIAnalyzer.Contracts.PcbAdapter.Enums.Units;
using SIADocument = SIAnalyzer.DataModel.Objects.SIADocument;
using TObjectId = RT_PCB.TObjectId;

namespace SIAnalyzer.Repositories
{
    public partial class SIARepository : ISIARepository, IDisposable
    {
        /// <summary>
        /// Returns one model per kept board class, in iteration order. isNewDocument only decides
        /// whether impedance and voltage classes start selected. The board class objects are kept
        /// alongside their models so CombineWithNets can test membership against them.
        /// </summary>
        private IReadOnlyList<NetworkClassDataModel> LoadNetworkClasses(bool isNewDocument)
        {
            List<(RT_PCB.IPCB_ObjectClass2 PcbClassObject, NetworkClassDataModel Model)> objectClassMap = [];

            // The iterator is destroyed in the finally block, so it is released even if reading a
            // class throws.
            RT_PCB.IPCB_BoardIterator classIter = PCB.IPCB_BoardHelper.BoardIterator_Create(board);
            try
            {
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(classIter, new PCB.TObjectSet(TObjectId.eClassObject));
                classIter.AddFilter_AllLayers();

                // Primitives that are not class objects fall through the pattern check and are
                // skipped.
                for (RT_PCB.IPCB_Primitive prim = classIter.FirstPCBObject(); prim != null; prim = classIter.NextPCBObject())
                {
                    if (prim is RT_PCB.IPCB_ObjectClass2 classObject)
                    {
                        RT_PCB.TClassMemberKind classType = classObject.GetState_MemberKind();
                        // Only the three member kinds below produce a model; any other kind
                        // matches no case and is dropped.
                        switch (classType)
                        {
                            case RT_PCB.TClassMemberKind.eClassMemberKind_Net:
                            case RT_PCB.TClassMemberKind.eClassMemberKind_DifferentialPair:
                            case RT_PCB.TClassMemberKind.eClassMemberKind_Component:
                                bool isSuperClass = classObject.GetState_SuperClass();
                                string name = classObject.GetState_Name();
                                // Super classes are dropped unless their name is exactly "All
                                // Nets", so those are the only super classes kept, and they carry
                                // isSuperClass true into the model.
                                if (isSuperClass && name != "All Nets")
                                {
                                    continue;
                                }
                                // Differential-pair classes become impedance classes and component
                                // classes become voltage classes; plain net classes set neither
                                // flag.
                                bool isImpedanceClass = classType == RT_PCB.TClassMemberKind.eClassMemberKind_DifferentialPair;
                                bool isVoltageClass = classType == RT_PCB.TClassMemberKind.eClassMemberKind_Component;
                                var networkClassModel = new NetworkClassDataModel(classObject.GetState_UniqueId(), name, isSuperClass, isImpedanceClass, isVoltageClass);
                                // Preselection happens only for a new document. For example, a
                                // component class on a new document starts selected, but a plain
                                // net class does not; on an existing document IsSelected is not
                                // touched here.
                                if (isNewDocument && (isImpedanceClass | isVoltageClass))
                                {
                                    networkClassModel.IsSelected = true;
                                }
                                objectClassMap.Add((classObject, networkClassModel));
                                break;
                        }
                    }
                }
            }
            finally
            {
                PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref classIter);
            }

            // Membership is resolved only after the class loop has finished and its iterator is
            // gone, because every net must be tested against the full list of kept classes.
            CombineWithNets(objectClassMap);

            // The models are copied into a new list in the same order as objectClassMap.
            return [.. objectClassMap.Select(e => e.Model)];
        }

        /// <summary>
        /// Attaches members to class models in three passes: single nets, differential pairs, then
        /// pin-pair signals. netModels, keyed by net identifier, is shared across the passes so the
        /// pin-pair pass can find the net model behind a signal's first primitive.
        /// </summary>
        private void CombineWithNets(List<(RT_PCB.IPCB_ObjectClass2, NetworkClassDataModel)> objectClassMap)
        {
            Dictionary<string, NetDataModel> netModels = [];

            RT_PCB.IPCB_BoardIterator netIter = PCB.IPCB_BoardHelper.BoardIterator_Create(board);
            try
            {
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(netIter, new PCB.TObjectSet(TObjectId.eNetObject));
                netIter.AddFilter_AllLayers();
                PCB.IPCB_BoardIteratorHelper.AddFilter_Method(netIter, RT_PCB.TIterationMethod.eProcessAll);
                
                RT_PCB.IPCB_Primitive prim = netIter.FirstPCBObject();
                while (prim != null)
                {
                    if (prim is RT_PCB.IPCB_Net net)
                    {
                        // The net model is created on the first class match and reused for each
                        // further class the net belongs to. For example, a net in three classes
                        // gets one model and three wrappers.
                        NetDataModel netModel = null;
                        foreach (var (classObject, classModel) in objectClassMap)
                        {
                            // Nets that are part of a differential pair are left to the pair pass
                            // below, so they are not also wrapped as single nets.
                            if (classObject.IsMember_IPCB_ObjectClass2(net) && !net.GetState_InDifferentialPair())
                            {
                                if (netModel == null)
                                {
                                    netModel = CreateNetDataModel(net);
                                    netModels.Add(netModel.Id, netModel);
                                }
                                CreateNetConstraintsWrapperDataModel(netModel, (classObject, classModel));
                            }
                        }
                    }
                    prim = netIter.NextPCBObject();
                }
            }
            finally
            {
                PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref netIter);
            }

            {
                // Second pass over differential-pair objects, with the same iterator setup and
                // cleanup as the net pass.
                RT_PCB.IPCB_BoardIterator diffIter = PCB.IPCB_BoardHelper.BoardIterator_Create(board);
                try
                {
                    PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(diffIter, new PCB.TObjectSet(TObjectId.eDifferentialPairObject));
                    diffIter.AddFilter_AllLayers();
                    PCB.IPCB_BoardIteratorHelper.AddFilter_Method(diffIter, RT_PCB.TIterationMethod.eProcessAll);

                    RT_PCB.IPCB_Primitive prim = diffIter.FirstPCBObject();
                    while (prim != null)
                    {
                        if (prim is RT_PCB.IPCB_DifferentialPair diffPair)
                        {
                            RT_PCB.IPCB_Net net1 = diffPair.GetState_PositiveNet();
                            RT_PCB.IPCB_Net net2 = diffPair.GetState_NegativeNet();
                            // A pair that lacks either its positive or its negative net is skipped
                            // entirely.
                            if (net1 != null && net2 != null)
                            {
                                NetDataModel netModel = null;
                                foreach (var (classObject, classModel) in objectClassMap)
                                {
                                    // A pair joins a class when either the pair object or its
                                    // positive net is a member; the negative net is not tested.
                                    if (classObject.IsMember_IPCB_ObjectClass2(diffPair) || classObject.IsMember_IPCB_ObjectClass2(net1))
                                    {
                                        if (netModel == null)
                                        {
                                            // Both the positive model and its linked negative
                                            // model are registered under their own identifiers, so
                                            // the pin-pair pass can resolve a primitive on either
                                            // half.
                                            netModel = CreateDiffPairNetDataModel(net1, net2);
                                            netModels.Add(netModel.Id, netModel);
                                            netModels.Add(netModel.DiffPairNet.Id, (NetDataModel)netModel.DiffPairNet);
                                        }
                                        // The wrapper is built for the positive model only; the
                                        // negative model is reached through its DiffPairNet link.
                                        CreateNetConstraintsWrapperDataModel(netModel, (classObject, classModel));
                                    }
                                }
                            }
                        }
                        prim = diffIter.NextPCBObject();
                    }
                }
                finally
                {
                    PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref diffIter);
                }

                var pinPairsManager = board.GetState_PinPairsManager();

                // Keyed by the identifier of a pair's negative net. Item1 collects positive
                // signals and Item2 negative ones, each with its pin-pair length, for the matching
                // loop below.
                var diffPinParCollection = new Dictionary<string, (List<(XSignalDataModel, long)>, List<(XSignalDataModel, long)>)>();

                for (int i = 0; i < pinPairsManager.GetState_PinPairsCount(); i++)
                {
                    RT_PCB.IPCB_PinPair pinPairObj = pinPairsManager.GetState_PinPairs(i);

                    // Pin pairs without primitives are skipped because the net lookup below reads
                    // primitive 0.
                    if (pinPairObj.GetState_PrimitivesCount() == 0) continue;
                    string xSimLine = pinPairObj.GetState_Name();
                    // The pin pair name serves as both the line name and the id of the new signal.
                    string xSimID = pinPairObj.GetState_Name();
                    long xSimLineLength = pinPairObj.GetState_Length();

                    XSignalDataModel xSignal = null;
                    foreach (var (classObject, classModel) in objectClassMap)
                    {
                        // Super classes never receive pin-pair signals, and membership is tested
                        // by the pin pair's name rather than by object.
                        if (classObject.GetState_SuperClass()) continue;
                        if (classObject.IsMember(pinPairObj.GetState_Name()))
                        {
                            // As with nets, the signal is created on its first matching class and
                            // reused for each later match.
                            if (xSignal == null)
                            {
                                xSignal = new XSignalDataModel(xSimLine, xSimID);
                                // The signal belongs to the net of its first primitive, looked up
                                // in netModels filled by the two passes above.
                                string netItemId = pinPairObj.GetPrimitives(0).GetPrimitiveNet().GetState_Identifier();

                                NetDataModel xSignalNet = netModels[netItemId];
                                // A signal on a pair's positive net is filed as positive under the
                                // negative net's id, and a signal on the negative net is marked
                                // and filed under its own id. Both halves of one pair therefore
                                // land in the same entry. Signals on other nets take neither
                                // branch.
                                if (xSignalNet.IsDifferentialPair)
                                {
                                    if (!diffPinParCollection.TryGetValue(xSignalNet.DiffPairNet.Id, out var tmp))
                                    {
                                        tmp = (new List<(XSignalDataModel, long)>(), new List<(XSignalDataModel, long)>());
                                        diffPinParCollection.Add(xSignalNet.DiffPairNet.Id, tmp);
                                    }

                                    tmp.Item1.Add((xSignal, xSimLineLength));
                                }
                                else if (xSignalNet.IsNegativeLineInDiffPair)
                                {
                                    xSignal.IsNegativeLineInDiffPair = true;
                                    if (!diffPinParCollection.TryGetValue(xSignalNet.Id, out var tmp))
                                    {
                                        tmp = (new List<(XSignalDataModel, long)>(), new List<(XSignalDataModel, long)>());
                                        diffPinParCollection.Add(xSignalNet.Id, tmp);
                                    }

                                    tmp.Item2.Add((xSignal, xSimLineLength));
                                }
                            }

                            // Negative signals get no wrapper of their own; they are reached only
                            // through the DiffPairNet link that the positive signal receives
                            // below.
                            if (!xSignal.IsNegativeLineInDiffPair)
                            {
                                CreateNetConstraintsWrapperDataModel(xSignal, (classObject, classModel));
                            }
                        }
                    }
                }

                // Positive and negative signals of one differential pair are paired by rank of
                // routed length: after both lists are sorted ascending, the i-th positive signal
                // takes the i-th negative as its partner. For example positives of length 100 and
                // 300 and negatives of length 120 and 290 pair as 100 with 120 and 300 with 290.
                // The loop stops at the shorter list, so surplus positive signals get no partner.
                foreach (var f in diffPinParCollection.Values)
                {
                    // Both lists are sorted by length in ascending order before the rank pairing.
                    f.Item1.Sort((s0, s1) => s0.Item2.CompareTo(s1.Item2));
                    f.Item2.Sort((s0, s1) => s0.Item2.CompareTo(s1.Item2));

                    for (int i = 0; i < f.Item1.Count && i < f.Item2.Count; i++)
                    {
                        // Only the positive signal receives the link; the negative signal was
                        // already flagged when it was filed.
                        f.Item1[i].Item1.DiffPairNet = f.Item2[i].Item1;
                    }
                }
            }
        }

        /// <summary>
        /// Each class membership gets its own wrapper, so one net or signal model can be wrapped by
        /// several class models, each sharing the same specificationsProvider.
        /// </summary>
        private void CreateNetConstraintsWrapperDataModel(INetCommonDataModel netModel, (RT_PCB.IPCB_ObjectClass2 PcbClassObject, NetworkClassDataModel Model) mapObject)
        {
            var netConstraintsWrapper = new NetConstraintsWrapperDataModel(netModel, mapObject.Model, specificationsProvider);
            mapObject.Model.AddNetElement(netConstraintsWrapper);
        }

        private NetDataModel CreateNetDataModel(RT_PCB.IPCB_Net net)
        {
            string id = net.GetState_Identifier();
            string name = net.GetState_Name();

            return new NetDataModel(id, name);
        }

        /// <summary>
        /// Builds both halves of a differential pair but returns only the positive model. The
        /// positive model reaches the negative one through DiffPairNet, and the negative one is
        /// flagged so later code can tell the halves apart.
        /// </summary>
        private NetDataModel CreateDiffPairNetDataModel(RT_PCB.IPCB_Net positive, RT_PCB.IPCB_Net negative)
        {
            string idPositive = positive.GetState_Identifier();
            string idNegative = negative.GetState_Identifier();

            NetDataModel positiveModel = new NetDataModel(idPositive, positive.GetState_Name());
            NetDataModel negativeModel = new NetDataModel(idNegative, negative.GetState_Name());

            positiveModel.DiffPairNet = negativeModel;
            negativeModel.IsNegativeLineInDiffPair = true;

            return positiveModel;
        }

        /// <summary>
        /// Dispatches on the element's concrete type. Any other implementation of
        /// ITransmissionLineElement matches no case and does nothing.
        /// </summary>
        public void ShowTransmissionLineElement(INetConstraintsWrapperDataModel parent, ITransmissionLineElement item)
        {
            switch (item)
            {
                case TransmissionLineElement transmissionLine:
                    NavigateToPcb();
                    HighlightTransmissionLineElement(transmissionLine);
                    break;
                case ProcessedTransmissionLineElement processedTransmissionLine:
                    if (processedTransmissionLine.ResultSectionKey.IsPin())
                    {
                        // system transmission lines doesn't have distinct pins
                        return;
                    }
                    else
                    {
                        // In both handled cases, navigation to the board happens before the
                        // element is highlighted.
                        NavigateToPcb();
                        HighlightProcessedTransmissionLineElement(parent, processedTransmissionLine);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a primitive to the id struct for its object kind, returned boxed as ValueType. Any
        /// kind other than arc, track, pad or via throws InvalidOperationException.
        /// </summary>
        private ValueType GetNetItemId(RT_PCB.IPCB_Primitive primitive)
        {
            return primitive.GetState_ObjectID() switch
            {
                TObjectId.eArcObject => new ArcId((RT_PCB.IPCB_Arc)primitive),
                TObjectId.eTrackObject => new TrackId((RT_PCB.IPCB_Track)primitive),
                TObjectId.ePadObject => new PadId((RT_PCB.IPCB_Pad)primitive),
                TObjectId.eViaObject => new ViaId((RT_PCB.IPCB_Via)primitive),
                _ => throw new InvalidOperationException(),
            };
        }

        /// <summary>
        /// Finds the board primitive whose id matches the item among the objects of the item's net.
        /// It makes that primitive's layer visible, then highlights it with zoom and selection. It
        /// returns without effect when the net is not found, and highlights nothing when no
        /// primitive matches.
        /// </summary>
        public void ShowNetItem(INetItemDataModel netItem)
        {
            var netId = netItem.NetId;
            var net = GetNet(netId);
            if (net == null)
            {
                return;
            }

            RT_PCB.IPCB_Primitive item = null;
            // Item types not listed here, and line items that are neither tracks nor arcs, leave
            // item null, so nothing is highlighted.
            switch (netItem.ItemType)
            {
                case NetItemType.NetLineItem:
                    if (netItem is NetTrackItemDataModel lineItem)
                    {
                        // Each candidate track gets a fresh TrackId, which is compared with the
                        // stored one; the first equal track wins.
                        item = net.GetGroupObjects(p => p.GetState_Net() != null, TObjectId.eTrackObject)
                            .Cast<RT_PCB.IPCB_Track>()
                            .FirstOrDefault(t => lineItem.TrackId.Equals(new TrackId(t)));
                    }
                    else if (netItem is NetArcItemDataModel arcItem)
                    {
                        item = net.GetGroupObjects(p => p.GetState_Net() != null, TObjectId.eArcObject)
                            .Cast<RT_PCB.IPCB_Arc>()
                            .FirstOrDefault(a => arcItem.ArcId.Equals(new ArcId(a)));
                    }
                    break;
                case NetItemType.NetViaItem:
                    item = net.GetGroupObjects(p => p.GetState_Net() != null, TObjectId.eViaObject)
                        .Cast<RT_PCB.IPCB_Via>()
                        .FirstOrDefault(
                            v => ((NetViaItemDataModel)netItem).ViaId.Equals(new ViaId(v)));
                    break;
                case NetItemType.NetPadItem:
                case NetItemType.NetStartingPadItem:
                    // Starting pads are looked up exactly like ordinary pads, so the cast to
                    // NetPadItemDataModel covers both item types.
                    item = net.GetGroupObjects(p => p.GetState_Net() != null, TObjectId.ePadObject)
                        .Cast<RT_PCB.IPCB_Pad>()
                        .FirstOrDefault(pad => ((NetPadItemDataModel)netItem).PadId.Equals(new PadId(pad)));
                    break;
            }

            if (item != null)
            {
                PCB.V7_LayerBase layer = item.GetState_V7Layer();
                // A hidden layer is switched on before the primitive is added to the highlight
                // list and navigated to.
                if (!board.GetState_LayerIsDisplayed(layer))
                {
                    board.SetState_LayerIsDisplayed(layer, true);
                }

                // The primitive is added to the board's highlight list before the navigate call,
                // which then acts on that list.
                board.AddObjectToHighlightObjectList(item);
                EDP.THighlightMethodSet highlightMethods = new EDP.THighlightMethodSet
                {
                    RT_Workspace.THighlightMethod.eHighlight_Zoom,
                    RT_Workspace.THighlightMethod.eHighlight_Select
                };
                PCB.IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, highlightMethods, true);
                // force the Melnotro to navigate without displaying a zoom/pan prompt above the PCB, where it can be confused
                board.Update_PCBGraphicalView(false, true);
            }
        }

        /// <summary>
        /// Adds the primitives of every given wrapper to the highlight list, then navigates, always
        /// selecting and zooming only when zoom is true. With no wrappers nothing is added, but the
        /// navigate call is still made.
        /// </summary>
        public void ShowNetPrimitives(bool zoom, params INetConstraintsWrapperDataModel[] netConstraintsWrappers)
        {
            AddNetItemsToHighlightObjectList(netConstraintsWrappers);

            HighlightObjects(zoom);
        }

        private void HighlightObjects(bool zoom)
        {
            // Selection is always in the method set; zoom is added only on request.
            EDP.THighlightMethodSet highlightMethods = new EDP.THighlightMethodSet
            {
                RT_Workspace.THighlightMethod.eHighlight_Select
            };

            if (zoom)
            {
                highlightMethods.Add(RT_Workspace.THighlightMethod.eHighlight_Zoom);
            }

            PCB.IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, highlightMethods, true);
        }

        private void AddNetItemsToHighlightObjectList(INetConstraintsWrapperDataModel[] netConstraintsWrappers)
        {
            // Net wrappers are highlighted by net id and XSignal wrappers by pin-pair name. For a
            // differential pair the partner's net or pin pair is added as well. Other element
            // types add nothing.
            void addNetElementToHighlightObjectList(INetConstraintsWrapperDataModel netConstraintsWrapper)
            {
                switch (netConstraintsWrapper.ElementType)
                {
                    case NetElementType.Net:
                        addNetToHighlightObjectList(netConstraintsWrapper.Id);
                        if (netConstraintsWrapper.IsDifferentialPair)
                        {
                            addNetToHighlightObjectList(netConstraintsWrapper.DiffPairNet.Id);
                        }
                        break;
                    case NetElementType.XSignal:
                        addPinPairToHighlightObjectList(netConstraintsWrapper.Name);
                        if (netConstraintsWrapper.IsDifferentialPair)
                        {
                            addPinPairToHighlightObjectList(netConstraintsWrapper.DiffPairNet.Name);
                        }
                        break;
                }
            }

            void addPinPairToHighlightObjectList(string pinPairName)
            {
                // A pin pair that cannot be found adds nothing, and no error is raised.
                RT_PCB.IPCB_PinPair pinPair = GetPinPair(pinPairName);
                if (pinPair == null)
                {
                    return;
                }
                // Every primitive of the pin pair is added, so the whole routed signal is
                // highlighted.
                for (int i = 0; i < pinPair.GetState_PrimitivesCount(); i++)
                {
                    board.AddObjectToHighlightObjectList(pinPair.GetPrimitives(i));
                }
            }

            foreach (INetConstraintsWrapperDataModel netConstraintsWrapper in netConstraintsWrappers)
            {
                addNetElementToHighlightObjectList(netConstraintsWrapper);
            }
        }

        /// <summary>
        /// Makes the same navigate call as the Show methods, but with an empty highlight method
        /// set.
        /// </summary>
        public void ResetHighlight()
        {
            EDP.THighlightMethodSet highlightMethods = new EDP.THighlightMethodSet();
            PCB.IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, highlightMethods, true);
        }

        /// <summary>
        /// Does nothing on a read-only document. Wrappers are split by element type so that
        /// XSignals load first, then nets, and violations are checked only after both groups have
        /// loaded. Element types other than Net and XSignal are ignored.
        /// </summary>
        public void LoadNetsItems(IEnumerable<INetConstraintsWrapperDataModel> netConstraintsWrappers)
        {
            if (DocumentInternal.IsReadOnly)
            {
                return;
            }
            var xsignalNetConstraintsWrapper = new List<INetConstraintsWrapperDataModel>();
            var netNetConstraintsWrapper = new List<INetConstraintsWrapperDataModel>();

            foreach (var netConstraintsWrapper in netConstraintsWrappers)
            {
                switch (netConstraintsWrapper.ElementType)
                {
                    case NetElementType.Net:
                        netNetConstraintsWrapper.Add(netConstraintsWrapper);
                        break;
                    case NetElementType.XSignal:
                        xsignalNetConstraintsWrapper.Add(netConstraintsWrapper);
                        break;
                }
            }

            foreach (var netConstraintsWrapper in xsignalNetConstraintsWrapper)
            {
                XSignalDataModel signal = (XSignalDataModel)netConstraintsWrapper.WrappedObject;
                // The flag is false when the signal already holds transmission-line items, so the
                // processed result is recomputed only after fresh data has been loaded.
                bool needToTryCalculateResult = LoadTransmissionLineForXSignal(signal);
                if (needToTryCalculateResult)
                    signal.TryCalculateProcessedResult();
            }

            foreach (var netConstraintsWrapper in netNetConstraintsWrapper)
            {
                LoadTransmissionLineForNet((NetDataModel)netConstraintsWrapper.WrappedObject);
            }

            // Violations are checked for nets first, then for XSignals, after all loading has
            // finished.
            foreach (var netConstraintsWrapper in netNetConstraintsWrapper.Concat(xsignalNetConstraintsWrapper))
            {
                ((NetConstraintsWrapperDataModel)netConstraintsWrapper).CheckViolations();
            }
        }

        /// <summary>
        /// Returns false and loads nothing when items are already present, so repeated calls do not
        /// reload. Otherwise it loads the signal's pin pair against NetsDictionary, and for a pair
        /// also loads the partner's pin pair against NegativeNetsDictionary.
        /// </summary>
        private bool LoadTransmissionLineForXSignal(XSignalDataModel signalInternal)
        {
            if (signalInternal.ItemsTransmissionLine != null && signalInternal.ItemsTransmissionLine.Any())
            {
                return false;
            }
            RT_PCB.IPCB_PinPair pinPair = GetPinPair(signalInternal.Name);
            signalInternal.LoadXSignalData(GetXSignalData(pinPair, DocumentInternal.NetsDictionary));

            if (signalInternal.IsDifferentialPair)
            {
                // The cast relies on an XSignal's DiffPairNet being the negative XSignal linked by
                // the rank pairing in CombineWithNets.
                var diffPair = (XSignalDataModel)signalInternal.DiffPairNet;
                RT_PCB.IPCB_PinPair pinPairNegative = GetPinPair(diffPair.Name);
                diffPair.LoadXSignalData(GetXSignalData(pinPairNegative, DocumentInternal.NegativeNetsDictionary));
            }

            return true;
        }
    }
}
