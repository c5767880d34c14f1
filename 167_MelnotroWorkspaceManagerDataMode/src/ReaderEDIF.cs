/*
 * Reads an EDIF netlist file that belongs to a document and builds the document's connectivity
 * model from it: nets, top-level ports, parts with pins, and temporary net labels. Run records two
 * path parameters, loads and parses the text, and then builds a sheet from each design's top-level
 * cell. For each cell, nets are created first, then ports and part instances, and only then is
 * each net connected to the pins and ports it references. Bus ports and bus pins get a net of
 * their own carrying a temporary label, and each bus-member connection adds a label built from the
 * same prefix. Nets that end up sharing a label name are merged at the end.
 */
using System;
using System.Collections.Generic;
using StringUtils = DXP.StringUtils;
using Utils = DXP.Utils;
using TAutoEdifDirectionKind = Melnotro.WorkspaceManager.DataModel.EdifTypes.TAutoEdifDirectionKind;
using DotNetAbortException = DXP.DotNetAbortException;
using TStringList = DXP.TStringList;
using TextComparer = DXP.TextComparer;
using TException = System.Exception;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReaderEDIF : AbstractObject
    {
        /// <summary>
        /// Receives parameters, parts and nets, and is passed to every Net, Port, Pin, Part and
        /// NetLabel created here.
        /// </summary>
        DocumentEDIF document;
        Edif edif;
        /// <summary>
        /// Filled with the file's lines by Run before parsing.
        /// </summary>
        TStringList edifText;

        /// <summary>
        /// busNets holds the nets made for bus ports and bus pins; wireNets holds one net per EDIF
        /// net. Both go through bus expansion and are then added to the document.
        /// </summary>
        ConnectiveList busNets;
        ConnectiveList wireNets;

        List<Net> nets;
        /// <summary>
        /// Filled by CreateNetFromEdifNet and read by FindNetsHandle during the connection pass.
        /// Bus port and bus pin nets are never entered here, so they can only be joined to other
        /// nets through label merging.
        /// </summary>
        Dictionary<EDIFObject, Net> netHandles;

        /// <summary>
        /// Searched by FindPort and FindInstancePin; they accumulate for the lifetime of the
        /// reader.
        /// </summary>
        List<Port> ports;
        List<Part> instances;

        public ReaderEDIF(DocumentEDIF aDocument)
             : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentEDIF;
            document = aDocument;
            edifText = new TStringList();

            instances = new List<Part>();
            ports = new List<Port>();
            nets = new List<Net>();
            busNets = new ConnectiveList(document);
            wireNets = new ConnectiveList(document);
            netHandles = new Dictionary<EDIFObject, Net>();
        }

        /// <summary>
        /// Entry point. Parser and semantic errors end as a DotNetAbortException after the message
        /// is shown; any other exception propagates unchanged.
        /// </summary>
        public void Run()
        {
            try
            {
                // Added before parsing, so both parameters are present even when parsing fails or
                // yields no model.
                document.AddParameter("SheetFullPath", document.FullPath, RT_Workspace.TParameterKind.eParameterKind_String);
                document.AddParameter("FileName", document.FileName, RT_Workspace.TParameterKind.eParameterKind_String);
                // Replaces nothing: text is appended to the list created in the constructor, so
                // Run is meant to be called once per reader.
                BasicUtils.ReadTextFromDocument(document.FullPath, edifText);

                edif = EdifUtils.ProcessEdifFile(edifText, document.FullPath, false);

                if (edif != null)
                {
                    ConstructSheetFromConnectiveData();
                }
                else
                {
                    // No sheet is built when the parser returns null; the document's last-compile
                    // time is set to DateTime.MinValue instead.
                    document.FileModifiedTimeAtLastCompile = DateTime.MinValue;
                }
            }
            catch (Exception e)
            {
                // For these two error types the shown message replaces the exception; the abort
                // exception carries no inner exception. The bare throw keeps the original stack
                // for all other errors.
                if (e is EdifTypes.EParserError || e is EdifTypes.ESemanticError)
                {
                    Utils.ShowError(e.Message, "");
                    throw new DotNetAbortException();
                }

                throw;
            }
        }

        /// <summary>
        /// All designs write into the same document and the same shared lists, so a second design's
        /// nets and ports are searchable when the next cell is connected.
        /// </summary>
        void ConstructSheetFromConnectiveData()
        {
            for (int i = 0, count = edif.Designs.Count; i < count; i++)
            {
                EdifDesign design = (EdifDesign)edif.Designs.Objects[i];
                ConstructSheetFromEdifCell(design.TopLevelCell);
            }
        }

        /// <summary>
        /// The order is required. Nets must exist so netHandles can resolve them. Ports and
        /// instances must exist so FindPort and FindInstancePin can find them. Only then can
        /// ConnectNetFromEdifNet run. Bus prefixes are registered before expansion. Nets are added
        /// to the document before owner nets are assigned, and label merging runs last because it
        /// compares each label's OwnerNetLogical.
        /// </summary>
        public void ConstructSheetFromEdifCell(EdifCell edifCell)
        {
            for (int i = 0, count = edifCell.NetlistView.Nets.Count; i < count; i++)
            {
                EdifNet edifNet = (EdifNet)edifCell.NetlistView.Nets.Objects[i];
                CreateNetFromEdifNet(edifNet);
            }

            for (int i = 0, count = edifCell.NetlistView.Ports.Count; i < count; i++)
            {
                EdifPort edifPort = (EdifPort)edifCell.NetlistView.Ports.Objects[i];
                CreateNetFromEdifPort(edifPort);
            }

            for (int i = 0, count = edifCell.NetlistView.Instances.Count; i < count; i++)
            {
                EdifInstance edifInstance = (EdifInstance)edifCell.NetlistView.Instances.Objects[i];
                CreatePartFromEdifInstance(edifInstance);
            }

            for (int i = 0, count = edifCell.NetlistView.Nets.Count; i < count; i++)
            {
                EdifNet edifNet = (EdifNet)edifCell.NetlistView.Nets.Objects[i];
                ConnectNetFromEdifNet(edifNet);
            }

            document.FillBusPrefixList(busNets);
            BusNetExpander.ExpandBuses(busNets, wireNets);

            AddNetsToDocument(wireNets);
            AddNetsToDocument(busNets);
            document.SetOwnerNetsForNetItems_Hierarchical();
            MergeNetLabelsByName(document);
        }

        /// <summary>
        /// Null entries, which can appear in the lists after bus expansion, are skipped. Calculated
        /// fields are set on each net before it joins document.Nets.
        /// </summary>
        void AddNetsToDocument(ConnectiveList list)
        {
            for (int i = 0, count = list.Count; i < count; i++)
            {
                Net net = (Net)list[i];
                if (net != null)
                {
                    net.SetCalculatedFields();
                    document.Nets.Add(net);
                }
            }
        }

        /// <summary>
        /// Creates one wire net per EDIF net and copies every EDIF property onto it as a string
        /// parameter. Dictionary.Add throws ArgumentException if the same EdifNet object is passed
        /// twice.
        /// </summary>
        void CreateNetFromEdifNet(EdifNet edifNet)
        {
            Net net = new Net(document);
            SetLocationFromEdifObject(net, edifNet);

            for (int i = 0, count = edifNet.List_Properties.Count; i < count; i++)
            {
                EdifProperty edifProperty = (EdifProperty)edifNet.List_Properties[i];
                net.AddParameter(edifProperty.Name(), edifProperty.Value(), RT_Workspace.TParameterKind.eParameterKind_String);
            }

            nets.Add(net);
            wireNets.Add(net);

            netHandles.Add(edifNet, net);
        }

        /// <summary>
        /// Handles a bus port by giving it a separate net that holds the port and a temporary label
        /// "PortNet_" plus the port id. ConnectNetFromEdifPort later puts matching "PortNet_"
        /// labels on wire nets. A non-bus port only becomes a Port, and the connection pass links
        /// it directly into a wire net.
        /// </summary>
        void CreateNetFromEdifPort(EdifPort edifPort)
        {
            if (IsEdifIdABus(edifPort.Name()))
            {
                Net net = new Net(document);
                SetLocationFromEdifObject(net, edifPort);

                Port port = new Port(document);
                port.ID = GetIdFromEdifId(edifPort.Name());
                port.ParentID = document.FileName;
                SetLocationFromEdifObject(port, edifPort);

                // A bus port without a direction keeps its default electrical type, as do the
                // non-bus branch and the pin branches.
                if (edifPort.FDirection != null)
                {
                    switch (edifPort.FDirection.FKind)
                    {
                        case TAutoEdifDirectionKind.eDirectionKind_INOUT:
                            port.Electric = RT_Workspace.TPinElectrical.eElectricPassive;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_INPUT:
                            port.Electric = RT_Workspace.TPinElectrical.eElectricInput;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_OUTPUT:
                            port.Electric = RT_Workspace.TPinElectrical.eElectricOutput;
                            break;
                    }
                }

                port.CalculateBusFields();
                net.AddNetItem(port);

                NetLabel netLabel = new NetLabel(document);
                // Uses the same GetIdFromEdifId form as port.ID, so the label and the port share
                // one bus name.
                netLabel.ID = "PortNet_" + GetIdFromEdifId(edifPort.Name());
                netLabel.ParentID = document.FileName;
                netLabel.TemporaryConnector = true;
                netLabel.CalculateBusFields();
                net.AddNetItem(netLabel);

                // In the bus branch, port properties become parameters of the bus net; in the
                // non-bus branch they are not copied anywhere.
                for (var i = 0; i < edifPort.List_Properties.Count; ++i)
                {
                    var edifProperty = (EdifProperty)edifPort.List_Properties[i];
                    net.AddParameter(edifProperty.Name(), edifProperty.Value(), RT_Workspace.TParameterKind.eParameterKind_String);
                }

                nets.Add(net);
                ports.Add(port);
                busNets.Add(net);
            }
            else
            {
                Port port = new Port(document);
                port.ID = GetIdFromEdifId(edifPort.Name());
                port.ParentID = document.FileName;
                if (edifPort.FDirection != null)
                switch (edifPort.FDirection.FKind)
                {
                    case TAutoEdifDirectionKind.eDirectionKind_INOUT:
                        port.Electric = RT_Workspace.TPinElectrical.eElectricPassive;
                        break;
                    case TAutoEdifDirectionKind.eDirectionKind_INPUT:
                        port.Electric = RT_Workspace.TPinElectrical.eElectricInput;
                        break;
                    case TAutoEdifDirectionKind.eDirectionKind_OUTPUT:
                        port.Electric = RT_Workspace.TPinElectrical.eElectricOutput;
                        break;
                }

                port.CalculateBusFields();
                SetLocationFromEdifObject(port, edifPort);

                ports.Add(port);
            }
        }

        /// <summary>
        /// Builds a single-part component named after the instance's cell and adds it to
        /// document.Parts at once. One pin is created per port of the referenced cell's netlist
        /// view, so all instances of a cell get the same pin list.
        /// </summary>
        void CreatePartFromEdifInstance(EdifInstance edifInstance)
        {
            Part part = new Part(document);
            part.DesignItemID = edifInstance.Cell.Name();
            part.SymbolReference = part.DesignItemID;
            part.PartType = part.DesignItemID;
            part.PartID = 1;
            part.MaxPartCount = 1;
            part.LogicalDesignator = edifInstance.Name();
            SetLocationFromEdifObject(part, edifInstance);
            document.Parts.Add(part);

            for (int i = 0, count = edifInstance.Cell.NetlistView.Ports.Count; i < count; i++)
            {
                EdifPort edifPort = (EdifPort)edifInstance.Cell.NetlistView.Ports.Objects[i];
                Pin pin;

                if (IsEdifIdABus(edifPort.Name()))
                {
                    Net net = new Net(document);
                    SetLocationFromEdifObject(net, edifPort);

                    // A bus pin gets its own net holding the pin and a label "PinNet_" plus
                    // designator, "_" and pin id. For instance U1 and pin id D[7..0], the label is
                    // PinNet_U1_D[7..0]. The location is set on the net, not the pin.
                    pin = new Pin(document);
                    pin.PartId = 1;
                    pin.ID = GetIdFromEdifId(edifPort.Name());
                    pin.PinName = pin.ID;

                    if (edifPort.FDirection != null)
                    switch (edifPort.FDirection.FKind)
                    {
                        case TAutoEdifDirectionKind.eDirectionKind_INOUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricPassive;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_INPUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricInput;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_OUTPUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricOutput;
                            break;
                    }

                    pin.ParentID = document.FileName;
                    pin.CalculateBusFields();
                    net.AddNetItem(pin);

                    NetLabel netLabel = new NetLabel(document);
                    netLabel.ID = "PinNet_" + part.LogicalDesignator + "_" + pin.ID;
                    netLabel.ParentID = document.FileName;
                    netLabel.TemporaryConnector = true;
                    netLabel.CalculateBusFields();
                    net.AddNetItem(netLabel);

                    nets.Add(net);
                    busNets.Add(net);
                }
                else
                {
                    pin = new Pin(document);
                    pin.PartId = 1;
                    pin.ID = GetIdFromEdifId(edifPort.Name());
                    pin.PinName = pin.ID;

                    if (edifPort.FDirection != null)
                    switch (edifPort.FDirection.FKind)
                    {
                        case TAutoEdifDirectionKind.eDirectionKind_INOUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricPassive;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_INPUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricInput;
                            break;
                        case TAutoEdifDirectionKind.eDirectionKind_OUTPUT:
                            pin.Electric = RT_Workspace.TPinElectrical.eElectricOutput;
                            break;
                    }

                    SetLocationFromEdifObject(pin, edifPort);
                    pin.CalculateBusFields();
                }

                // Pins from both branches are tied to the part and collected in AllPins.
                pin.Part = part;
                part.AllPins.Add(pin);
            }

            // Property names are compared case-insensitively. Recognised names fill dedicated
            // fields, and Comment overrides the PartType taken from the cell name. Footprint adds
            // a PCBLIB implementation. ChannelOffset is set to -1 when its value is not an
            // integer, e.g. "abc". Any other name becomes a string parameter. A repeated name
            // overwrites a field but adds a second parameter.
            for (int i = 0, count = edifInstance.List_Properties.Count; i < count; ++i)
            {
                EdifProperty edifProperty = (EdifProperty)edifInstance.List_Properties[i];
                if (StringUtils.SameText(edifProperty.Name(), "UniqueId"))
                {
                    part.UniqueIdName = edifProperty.Value();
                    part.SourceUniqueId = edifProperty.Value();
                }
                else if (StringUtils.SameText(edifProperty.Name(), "LogicalDesignator"))
                {
                    part.SourceDesignator = edifProperty.Value();
                }
                else if (StringUtils.SameText(edifProperty.Name(), "PhysicalPath"))
                {
                    part.SourceHierarchicalPath = edifProperty.Value();
                }
                else if (StringUtils.SameText(edifProperty.Name(), "Description"))
                {
                    part.Description = edifProperty.Value();
                }
                else if (StringUtils.SameText(edifProperty.Name(), "Comment"))
                {
                    part.PartType = edifProperty.Value();
                }
                else if (StringUtils.SameText(edifProperty.Name(), "Footprint"))
                {
                    part.AddImplementation("PCBLIB", edifProperty.Value(), "PCBLIB", string.Empty, true);
                }
                else if (StringUtils.SameText(edifProperty.Name(), "ChannelOffset"))
                {
                    int channelOffset;
                    if (int.TryParse(edifProperty.Value(), out channelOffset))
                    {
                        part.ChannelOffset = channelOffset;
                    }
                    else
                    {
                        part.ChannelOffset = -1;
                    }
                }
                else
                {
                    part.AddParameter(edifProperty.Name(), edifProperty.Value(), RT_Workspace.TParameterKind.eParameterKind_String);
                }
            }

            // Runs after every pin is in AllPins. FindInstancePin later searches PinArray, not
            // AllPins.
            part.SetStateCurrentPinArray();

            instances.Add(part);
        }

        /// <summary>
        /// Walks the port references of one EDIF net. A reference with an instance resolves to that
        /// instance's pin; one without an instance resolves to a top-level port; one without a port
        /// is ignored. A plain pin or port is added to the wire net itself. A bus pin or port
        /// instead adds a temporary label named after the member, so the wire net joins the bus net
        /// later through MergeNetLabelsByName.
        /// </summary>
        void ConnectNetFromEdifNet(EdifNet edifNet)
        {
            for (int i = 0, count = edifNet.Ports.Count; i < count; i++)
            {
                var edifPortRef = (EdifPortRef)edifNet.Ports.Objects[i];
                if (edifPortRef.Port != null && edifPortRef.Instance != null)
                {
                    Net net = FindNetsHandle(edifNet);

                    if (net != null)
                    {
                        // The pin name is normalised with GetIdFromEdifId before the search;
                        // FindInstancePin then reduces a bus form to its prefix.
                        var pin = FindInstancePin(edifPortRef.Instance.Name(), GetIdFromEdifId(edifPortRef.Port.Name()));

                        if (pin != null)
                        {
                            if (IsEdifIdABus(edifPortRef.Port.Name()))
                            {
                                // Example: instance U1, a pin with bus prefix D descending from 7,
                                // member index 2 gives PinNet_U1_D5. A member index of -1 gives
                                // the pin's full ID.
                                var netLabel = new NetLabel(document)
                                {
                                    ID = "PinNet_" + edifPortRef.Instance.Name() + "_" + GetNetNameFromMemberIndex(pin, edifPortRef.MemberIndex()),
                                    ParentID = document.FileName,
                                    TemporaryConnector = true,
                                };

                                netLabel.CalculateBusFields();
                                net.AddNetItem(netLabel);
                            }
                            else
                            {
                                net.AddNetItem(pin);
                            }
                        }
                    }
                }
                else if (edifPortRef.Port != null)
                {
                    Net net = FindNetsHandle(edifNet);
                    if (net != null)
                    {
                        Port port = FindPort(GetIdFromEdifId(edifPortRef.Port.Name()));

                        if (port != null)
                        {
                            if (IsEdifIdABus(edifPortRef.Port.Name()))
                            {
                                // Same naming as for pins, but prefixed with "PortNet_" only,
                                // since a top-level port has no designator.
                                var netLabel = new NetLabel(document)
                                {
                                    ID = "PortNet_" + GetNetNameFromMemberIndex(port, edifPortRef.MemberIndex()),
                                    ParentID = document.FileName,
                                    TemporaryConnector = true,
                                };

                                netLabel.CalculateBusFields();
                                net.AddNetItem(netLabel);
                            }
                            else
                            {
                                net.AddNetItem(port);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an EdifNet that has no entry, which makes the caller skip that
        /// reference.
        /// </summary>
        Net FindNetsHandle(EdifNet edifNet)
        {
            Net net;
            if (netHandles.TryGetValue(edifNet, out net))
            {
                return net;
            }
            return null;
        }

        /// <summary>
        /// A bus-form name is reduced to its prefix. Bus-section pins are matched on BusPrefix and
        /// other pins on ID, both case-insensitively. Only the first part whose designator matches
        /// is searched. If that part lacks the pin, the result is null even when a later part has
        /// the same designator.
        /// </summary>
        Pin FindInstancePin(string designator, string pinName)
        {
            string busPrefix = null;
            string fromRange = null;
            string toRange = null;

            string pinId;

            if (EdifUtils.GetEdifBusPrefixAndRangeFromString(pinName, ref busPrefix, ref fromRange, ref toRange))
            {
                pinId = busPrefix;
            }
            else
            {
                pinId = pinName;
            }

            for (int i = 0, count = instances.Count; i < count; i++)
            {
                Part part = instances[i];

                if (StringUtils.SameText(part.LogicalDesignator, designator))
                {
                    for (int j = 0, pinCount = part.PinArray.Count; j < pinCount; ++j)
                    {
                        Pin pin = (Pin)part.PinArray[j];

                        if ((pin.IsBusSection() && StringUtils.SameText(pin.BusPrefix, pinId)) || (!pin.IsBusSection() && StringUtils.SameText(pin.ID, pinId)))
                        {
                            return pin;
                        }
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same prefix reduction and matching as FindInstancePin, but over every port
        /// created so far, returning the first match.
        /// </summary>
        Port FindPort(string portName)
        {
            string busPrefix = null;
            string fromRange = null;
            string toRange = null;
            string portId;
            if (EdifUtils.GetEdifBusPrefixAndRangeFromString(portName, ref busPrefix, ref fromRange, ref toRange))
            {
                portId = busPrefix;
            }
            else
            {
                portId = portName;
            }

            for (int i = 0, count = ports.Count; i < count; ++i)
            {
                Port port = ports[i];
                if ((port.IsBusSection() && StringUtils.SameText(port.BusPrefix, portId)) ||
                    (!port.IsBusSection() && StringUtils.SameText(port.ID, portId)))
                {
                    return port;
                }
            }

            return null;
        }

        /// <summary>
        /// Groups every net label in document.Nets by ID using TextComparer. The map is complete
        /// before any merge starts. Each group with more than one label is then merged pairwise.
        /// </summary>
        static void MergeNetLabelsByName(SourceDocument document)
        {
            var netLabelsNameMap = new Dictionary<string, List<NetLabel>>(new TextComparer());

            for (int i = 0, count = document.Nets.Count; i < count; ++i)
            {
                var net = (Net)document.Nets[i];
                for (int j = 0, netItemCount = net.NetItems.Count; j < netItemCount; ++j)
                {
                    var netItem = (NetItem)net.NetItems[j];
                    if (netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdNetLabel)
                    {
                        List<NetLabel> netLabels;
                        if (!netLabelsNameMap.TryGetValue(netItem.ID, out netLabels))
                        {
                            netLabels = new List<NetLabel>();
                            netLabelsNameMap[netItem.ID] = netLabels;
                        }

                        netLabels.Add((NetLabel)netItem);
                    }
                }
            }

            // merge nets with the same net label name
            foreach (List<NetLabel> netLabels in netLabelsNameMap.Values)
            {
                if (netLabels.Count > 1)
                {
                    // Every ordered pair is checked, and OwnerNetLogical is read again on each
                    // comparison, so the test sees the result of merges made earlier in the same
                    // group.
                    for (int i = 0, count = netLabels.Count; i < count; ++i)
                    {
                        var netLabel1 = netLabels[i];
                        for (int j = 0, netLabelCount = netLabels.Count; j < netLabelCount; ++j)
                        {
                            var netLabel2 = netLabels[j];
                            if (netLabel1.OwnerNetLogical != netLabel2.OwnerNetLogical)
                            {
                                SpatialAnalyser.MergeNets(netLabel1.OwnerNetLogical, netLabel2.OwnerNetLogical);
                            }
                        }
                    }
                }
            }

            netLabelsNameMap = null;
        }

        /// <summary>
        /// Points each object back to its source position: X is the EDIF object's column and Y its
        /// line.
        /// </summary>
        static void SetLocationFromEdifObject(Connective connective, EDIFObject edifObject)
        {
            connective.Location = new rt_basic.TLocation
            {
                X = edifObject.ColumnNumber,
                Y = edifObject.LineNumber
            };
        }

        /// <summary>
        /// True exactly when the bus parser splits the id into a prefix and range; the split parts
        /// are discarded.
        /// </summary>
        static bool IsEdifIdABus(string id)
        {
            string busPrefix = null;
            string fromRange = null;
            string toRange = null;

            return EdifUtils.GetEdifBusPrefixAndRangeFromString(id, ref busPrefix, ref fromRange, ref toRange);
        }

        /// <summary>
        /// Builds a normalised id from the parser's split. Prefix D, from 7, to 0 gives D[7..0]. A
        /// range whose ends match as text, from 3 and to 3, gives the single name D3. A name that
        /// is not a bus is returned unchanged.
        /// </summary>
        static string GetIdFromEdifId(string id)
        {
            string busPrefix = null;
            string fromRange = null;
            string toRange = null;

            if (EdifUtils.GetEdifBusPrefixAndRangeFromString(id, ref busPrefix, ref fromRange, ref toRange))
            {
                if (StringUtils.SameText(fromRange, toRange))
                {
                    return busPrefix + fromRange;
                }

                return busPrefix + "[" + fromRange + ".." + toRange + "]";
            }

            return id;
        }

        /// <summary>
        /// Builds a member name counting from Range1 in the bus direction. Range1 "7", range 7 down
        /// to 0, index 2 gives prefix plus 5. Range 0 up to 7, index 2 gives prefix plus 2.
        /// int.Parse throws FormatException if Range1 is not an integer.
        /// </summary>
        static string GetNetNameFromMemberIndex(NetItem netItem, int memberIndex)
        {
            if (!netItem.IsBusSection() || memberIndex == -1)
            {
                return netItem.ID;
            }

            int fromBusRange = int.Parse(netItem.Range1);

            if (netItem.RangeValue1 > netItem.RangeValue2)
            {
                return netItem.BusPrefix + (fromBusRange - memberIndex);
            }

            return netItem.BusPrefix + (fromBusRange + memberIndex);
        }
    }
}
