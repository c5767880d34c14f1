/*
 * Converts a loaded PartsDb into an XML file with one PART element per part number, all under a
 * ROOT element. WriteToXml builds a new XmlDocument and stores it in the document field, and every
 * helper creates its elements and attributes through that field. Each part is filled by
 * WritePartToXml: first scalar attributes, then child sections in a fixed order (alternate cells,
 * properties, pins, a SYMBOLS block with per-gate pin numbers, gate swap groups, symbols with
 * their swap groups, slots). All data comes from PartsDb lookups keyed by integer indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PdbExtractor
{
    public class PartXmlWriter
    {
        private readonly PartsDb parts;

        /// <summary>
        /// Null until WriteToXml runs and replaced on each call; the helpers dereference it, so
        /// they only work while WriteToXml is building the tree.
        /// </summary>
        private XmlDocument document;

        /// <summary>
        /// The constructor is private, so this factory is the only way to get a writer; it just
        /// captures the database reference.
        /// </summary>
        public static PartXmlWriter CreateInstance(PartsDb parts)
        {
            return new PartXmlWriter(parts);
        }

        private PartXmlWriter(PartsDb parts)
        {
            this.parts = parts;
            document = null;
        }

        public void WriteToXml(string path)
        {
            // When there is no database or no loaded data, nothing is written and any existing
            // file at path is left as it is.
            if (parts?.Data == null)
            {
                return;
            }

            // The declaration is appended before ROOT so that it stays the first node of the saved
            // document.
            document = new XmlDocument();
            XmlNode declarationNode = document.CreateXmlDeclaration("1.0", "UTF-8", null);
            document.AppendChild(declarationNode);

            XmlNode rootNode = CreateNode(document, "ROOT");

            // Part numbers are turned back into indexes through PartIdxByPartName, so PART
            // elements appear in the order PartNumbers yields them.
            foreach (string partNumberString in parts.PartNumbers())
            {
                XmlElement partNode = document.CreateElement("PART");
                WritePartToXml(partNode, parts.PartIdxByPartName(partNumberString));
                rootNode.AppendChild(partNode);
            }

            // Any earlier output is removed before XmlDocument.Save writes the new tree to path.
            if (File.Exists(path)) File.Delete(path);
            document.Save(path);
        }

        /// <summary>
        /// Creates the element from the shared document and appends it to owner, returning it so
        /// the caller can add children or attributes.
        /// </summary>
        private XmlElement CreateNode(XmlNode owner, string name)
        {
            XmlElement node = document.CreateElement(name);
            owner.AppendChild(node);
            return node;
        }

        /// <summary>
        /// A null value becomes an empty string, so every attribute a caller requests is always
        /// present. Attributes keep the order of the calls.
        /// </summary>
        private void AddAttribute(XmlElement node, string name, string value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);
            attribute.Value = value ?? String.Empty;
            node.Attributes.Append(attribute);
        }

        /// <summary>
        /// Default flags are written through ToString, so they appear as .NET boolean or number
        /// text. The child sections below are appended in this exact order, and that order is what
        /// readers of the XML see.
        /// </summary>
        private void WritePartToXml(XmlElement node, int partIdx)
        {
            AddAttribute(node, "PartNumber", parts.PartNumberByPartIdx(partIdx));
            AddAttribute(node, "PartName", parts.PartNameByPartIdx(partIdx));
            AddAttribute(node, "PartNameDefault", parts.PartNameDefaultByPartIdx(partIdx).ToString());
            AddAttribute(node, "PartLabel", parts.PartLabelByPartIdx(partIdx));
            AddAttribute(node, "PartLabelDefault", parts.PartLabelDefaultByPartIdx(partIdx).ToString());
            AddAttribute(node, "PartSource", parts.PartSourceByPartIdx(partIdx));
            AddAttribute(node, "Description", parts.PartDescriptionByPartIdx(partIdx));
            AddAttribute(node, "RefDsgPrefix", parts.PartRefDsgPrefixByPartIdx(partIdx));
            AddAttribute(node, "TopCellName", parts.PartTopCellNameByPartIdx(partIdx));
            AddAttribute(node, "BottomCellName", parts.PartBottomCellNameByPartIdx(partIdx));
            AddAttribute(node, "PartTimestamp", parts.PartPartTimestampByPartIdx(partIdx));
            AddAttribute(node, "PartFlagBits", parts.PartFlagBitsByPartIdx(partIdx));
            PartAlternateCellsToXml(node, partIdx);
            PartPropertiesToXml(node, partIdx);
            PartPinsToXml(node, partIdx);
            AltWriteSymbolsToXml(node, partIdx);
            WriteGatesToXml(node, partIdx);
            WriteSymbolsToXml(node, partIdx);
            WriteSlotsToXml(node, partIdx);
        }

        /// <summary>
        /// The PROPERTIES container is added even when the part has no properties, which leaves an
        /// empty element.
        /// </summary>
        private void PartPropertiesToXml(XmlElement node, int partIdx)
        {
            // Properties
            var propertiesNode = document.CreateElement("PROPERTIES");
            node.AppendChild(propertiesNode);
            foreach (PartsDb.PartProperty partProperty in parts.PartPropertiesByPartIdx(partIdx))
            {
                var propertyNode = document.CreateElement("PROPERTY");
                AddAttribute(propertyNode, "Name", partProperty.Name);
                AddAttribute(propertyNode, "Value", partProperty.Value);
                AddAttribute(propertyNode, "Type", partProperty.Type);
                propertiesNode.AppendChild(propertyNode);
            }
        }

        /// <summary>
        /// As with properties, ALTERNATE_CELLS is always emitted, with one CELL per name.
        /// </summary>
        private void PartAlternateCellsToXml(XmlElement node, int partIdx)
        {
            var alternateCellsNode = document.CreateElement("ALTERNATE_CELLS");
            node.AppendChild(alternateCellsNode);
            foreach (string alternateCell in parts.AlternateCellsByPartIdx(partIdx))
            {
                var cellNode = document.CreateElement("CELL");
                AddAttribute(cellNode, "Name", alternateCell);
                alternateCellsNode.AppendChild(cellNode);
            }
        }

        /// <summary>
        /// Only Name is written unconditionally. Signal and PinType are left out when null or
        /// empty, and IsNoConnect appears only when true, so a missing attribute means false.
        /// </summary>
        private void PartPinsToXml(XmlElement node, int partIdx)
        {
            var pinsNode = document.CreateElement("PINS");
            node.AppendChild(pinsNode);
            foreach (PartsDb.PartPin partPinProperty in parts.PartPinsDetailByPartIdx(partIdx))
            {
                var pinNode = document.CreateElement("PIN");
                AddAttribute(pinNode, "Name", partPinProperty.Name);
                if (!String.IsNullOrEmpty(partPinProperty.Signal))
                {
                    AddAttribute(pinNode, "Signal", partPinProperty.Signal);
                }
                if (!String.IsNullOrEmpty(partPinProperty.Type))
                {
                    AddAttribute(pinNode, "PinType", partPinProperty.Type);
                }
                if (partPinProperty.IsNoConnect)
                {
                    AddAttribute(pinNode, "IsNoConnect", "True");
                }
                pinsNode.AppendChild(pinNode);
            }
        }

        /// <summary>
        /// One SYMBOL per symbol definition of the part. A symbol is marked Default when its index
        /// equals the part's default symbol index.
        /// </summary>
        private void AltWriteSymbolsToXml(XmlElement node, int partIdx)
        {
            // Symbols
            var symbolsNode = document.CreateElement("SYMBOLS");
            node.AppendChild(symbolsNode);
            var symbols = parts.SymDfnListByPartIdx(partIdx);
            var defaultSymbol = parts.DefaultSymDfnByPartIdx(partIdx);
            foreach (var symbolDfnIdx in symbols)
            {
                AltWriteSymbolDfnToXml(symbolsNode, symbolDfnIdx, partIdx, symbolDfnIdx == defaultSymbol);
            }
        }

        /// <summary>
        /// Writes a symbol with its concrete pin numbers. For each gate of the part, the map it
        /// gets back is keyed by gate instance. Each entry maps symbol pin index to a dictionary
        /// from pin number to pin details. Gates with an empty map are skipped.
        /// </summary>
        private void AltWriteSymbolDfnToXml(XmlElement node, int symbolDfnIdx, int partIdx, bool dflt)
        {
            var name = parts.SymDfnNameByIdx(symbolDfnIdx);
            var symbolNode = document.CreateElement("SYMBOL");
            AddAttribute(symbolNode, "Name", name);
            if (dflt)
            {
                AddAttribute(symbolNode, "Default", "True");
            }
            node.AppendChild(symbolNode);
            var gateDfnList = parts.GateDfnListOrdinal(partIdx);
            // A part without a gate list still gets its SYMBOL element, but with only its name.
            if (gateDfnList == null)
            {
                return;
            }
            var pinDfnList = parts.SymPinList(symbolDfnIdx);
            foreach (var gateDfnListIdx in gateDfnList)
            {
                var gateNumberAndPins = parts.GetPartPinNumbersForGateAndSymbol(partIdx, gateDfnListIdx, symbolDfnIdx);
                if (gateNumberAndPins.Count > 0)
                {
                    var gateNode = document.CreateElement("SYMBOL_GATE");
                    AddAttribute(gateNode, "Name", parts.GateDfnName(gateDfnListIdx));
                    // GateCount is the number of gate instances in the map. For example, two
                    // instances of the same gate on one part give GateCount="2".
                    AddAttribute(gateNode, "GateCount", gateNumberAndPins.Count.ToString());
                    symbolNode.AppendChild(gateNode);

                    // Every symbol pin gets a SYMBOL_PIN, even if no gate instance maps it, so a
                    // SYMBOL_PIN can be empty.
                    foreach (var pinDfnListIdx in pinDfnList)
                    {
                        var pinNode = document.CreateElement("SYMBOL_PIN");
                        AddAttribute(pinNode, "SymbolPinName", parts.SymPinName(pinDfnListIdx));
                        gateNode.AppendChild(pinNode);
                        // PIN_NUMBER children are grouped by symbol pin, and GateIdx records which
                        // gate instance each one belongs to.
                        foreach (var gateNumberNameAndSignal in gateNumberAndPins)
                        {
                            if (gateNumberNameAndSignal.Value.TryGetValue(pinDfnListIdx, out Dictionary<string, PartsDb.PartPinDetails> item))
                            {
                                foreach (var item2 in item)
                                {
                                    var pinNode2 = document.CreateElement("PIN_NUMBER");
                                    AddAttribute(pinNode2, "GateIdx", gateNumberNameAndSignal.Key.ToString());
                                    AddAttribute(pinNode2, "PinNumber", item2.Key);

                                    var details = item2.Value;
                                    AddAttribute(pinNode2, "PinSwapID", details.GateDfnPin);
                                    // Collapses the swap codes of all slots holding this pin. The
                                    // first slot sets the value, and any later slot with a
                                    // different code turns it into -1. For example, codes 3,3 give
                                    // SwapCode="3", and 3,5 give -1, so the attribute is omitted.
                                    // No slots leave it null, which also omits it.
                                    int? swapCode = null;
                                    foreach (var slot in details.Slots)
                                    {
                                        if (!swapCode.HasValue)
                                            swapCode = parts.SlotSwpCode(slot);
                                        if (swapCode != parts.SlotSwpCode(slot))
                                            swapCode = -1;
                                    }
                                    if (swapCode != null && swapCode != -1)
                                        AddAttribute(pinNode2, "SwapCode", swapCode.ToString());

                                    pinNode.AppendChild(pinNode2);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// There is no container element here, so GATE_SWAP_GROUP elements are appended directly to
        /// the PART. A part without a gate list gets none.
        /// </summary>
        private void WriteGatesToXml(XmlElement node, int partIdx)
        {
            var gateDfnList = parts.GateDfnListOrdinal(partIdx);
            if (gateDfnList == null)
            {
                return;
            }
            foreach (int gateDfnIdx in gateDfnList)
            {
                WriteGateDfnToXml(node, gateDfnIdx);
            }
        }

        /// <summary>
        /// Writes one SWAP_ID child per pin definition of the gate, in the order PinDfnListOrdinal
        /// returns them.
        /// </summary>
        private void WriteGateDfnToXml(XmlElement node, int gateIdx)
        {
            string name = parts.GateDfnName(gateIdx);
            XmlElement gateNode = document.CreateElement("GATE_SWAP_GROUP");
            AddAttribute(gateNode, "Name", name);
            node.AppendChild(gateNode);
            var pinIndexes = parts.PinDfnListOrdinal(gateIdx);
            foreach (var pinIndex in pinIndexes)
            {
                WriteGateDfnPinsToXml(document, gateNode, pinIndex);
            }
        }

        /// <summary>
        /// These SYMBOL elements go straight under the PART, outside the SYMBOLS block. They list
        /// swap groups and pin names rather than pin numbers.
        /// </summary>
        private void WriteSymbolsToXml(XmlElement node, int partIdx)
        {
            var symbols = parts.SymDfnListByPartIdx(partIdx);
            var defaultSymbol = parts.DefaultSymDfnByPartIdx(partIdx);
            foreach (var symbolDfnIdx in symbols)
            {
                WriteSymbolDfnToXml(node, symbolDfnIdx, symbolDfnIdx == defaultSymbol);
            }
        }

        private void WriteSymbolDfnToXml(XmlElement node, int symbolDfnIdx, bool dflt)
        {
            var name = parts.SymDfnNameByIdx(symbolDfnIdx);
            var symbolNode = document.CreateElement("SYMBOL");
            AddAttribute(symbolNode, "Name", name);
            if (dflt)
            {
                AddAttribute(symbolNode, "Default", "True");
            }
            node.AppendChild(symbolNode);
            var gateIndices = parts.SymGateListOrdinal(symbolDfnIdx);
            foreach (var gateIdx in gateIndices)
            {
                WriteSymbolGateToXml(symbolNode, gateIdx);
            }
        }

        /// <summary>
        /// The group name is resolved through the symbol gate's reference to a gate definition. A
        /// null pin list gives a SYMBOL_SWAP_GROUP with no PINNAME children.
        /// </summary>
        private void WriteSymbolGateToXml(XmlElement node, int symbolGateIdx)
        {
            int? symbolGateDfnRef = parts.SymGateDfn(symbolGateIdx);
            string name = parts.GateDfnName(symbolGateDfnRef);
            XmlElement symbolGateNode = document.CreateElement("SYMBOL_SWAP_GROUP");
            AddAttribute(symbolGateNode, "Name", name);
            node.AppendChild(symbolGateNode);
            var pinIndices = parts.SymGatePinList(symbolGateIdx);
            if (pinIndices != null)
            {
                foreach (int symbolGatePinIndex in pinIndices)
                {
                    string pinDfnName = parts.SymPinName(symbolGatePinIndex);
                    XmlElement gatePinNode = document.CreateElement("PINNAME");
                    AddAttribute(gatePinNode, "Name", pinDfnName);
                    symbolGateNode.AppendChild(gatePinNode);
                }
            }
        }

        // <SWAP_ID Name="A-K" PinDfnFlagBits="1" />
        private void WriteGateDfnPinsToXml(XmlDocument document, XmlElement node, int gatePinIdx)
        {
            // The document parameter shadows the field. Its only caller passes the field itself.
            string name = parts.PinDfnName(gatePinIdx);
            int? pinDfnFlagBits = parts.PinDfnFlagBits(gatePinIdx);

            XmlElement gatePinNode = document.CreateElement("SWAP_ID");
            AddAttribute(gatePinNode, "Name", name);
            // ToString on a null int? yields an empty string, so PinDfnFlagBits is still present,
            // just empty. The same holds for SlotId and SwapCode in slots.
            AddAttribute(gatePinNode, "PinDfnFlagBits", pinDfnFlagBits.ToString());
            node.AppendChild(gatePinNode);

            int[] propertyIds = parts.PinProperties(gatePinIdx);
            if (propertyIds != null)
            {
                foreach (int pinPropertyIdx in propertyIds)
                {
                    // Property indexes that PropertyByPropertyIdx cannot resolve are skipped
                    // without output.
                    if (parts.PropertyByPropertyIdx(pinPropertyIdx, out string propertyName, out string type, out string value))
                    {
                        //<PROPERTY Name="DESIGNATOR" Value="2"  Type="NORMAL"/>
                        XmlElement propertyNode = document.CreateElement("PROPERTY");
                        AddAttribute(propertyNode, "Name", propertyName);
                        AddAttribute(propertyNode, "Value", value);
                        AddAttribute(propertyNode, "Type", type);
                        gatePinNode.AppendChild(propertyNode);
                    }
                }
            }
        }

        /// <summary>
        /// The SLOTS container is always present, with one SLOT_SWAP_GROUP per slot in ordinal
        /// order.
        /// </summary>
        private void WriteSlotsToXml(XmlElement node, int partIdx)
        {
            var slotsNode = document.CreateElement("SLOTS");
            node.AppendChild(slotsNode);

            var slotList = parts.PartSlotListListByPartIdxOrdinal(partIdx);
            foreach (var slot in slotList)
            {
                WriteSlotToXml(slotsNode, slot);
            }
        }

        private void WriteSlotToXml(XmlElement node, int slotIdx)
        {
            // A slot is named after its gate definition, so several slots of the same gate share a
            // Name and are told apart by SlotId.
            int? gateDfnIdx = parts.GateDfnBySlot(slotIdx);
            var name = parts.GateDfnName(gateDfnIdx);

            int? slotId = parts.SlotID(slotIdx);
            int? swapId = parts.SlotSwpCode(slotIdx);
            XmlElement slotNode = document.CreateElement("SLOT_SWAP_GROUP");
            AddAttribute(slotNode, "Name", name);
            AddAttribute(slotNode, "SlotId", slotId.ToString());
            AddAttribute(slotNode, "SwapCode", swapId.ToString());
            node.AppendChild(slotNode);

            var slotPinIndices = parts.SlotPinListBySlotIdxOrdinal(slotIdx);
            foreach (int slotPinIdx in slotPinIndices)
            {
                WriteSlotPinToXml(slotNode, slotPinIdx);
            }
        }

        private void WriteSlotPinToXml(XmlElement node, int slotPinIdx)
        {
            // Resolves the slot pin to its part pin and then to the alphanumeric pin number, which
            // becomes the only attribute.
            int? partPinRef = parts.PartPinByGatePin(slotPinIdx);
            var name = parts.AlphaPinNumber(partPinRef);
            XmlElement slotPinNode = document.CreateElement("PIN_NUMBER");
            AddAttribute(slotPinNode, "Name", name);
            node.AppendChild(slotPinNode);
        }
    }
}
