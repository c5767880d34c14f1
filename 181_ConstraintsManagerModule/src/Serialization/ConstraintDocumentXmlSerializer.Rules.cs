/*
 * Reads and writes the XML elements of the advanced rule kinds, one element per rule, with every
 * setting stored as an attribute. Each Read method first checks the reader's current element: its
 * local name must equal the rule's key, ignoring case, or the method returns null without building
 * anything. On a match it builds the rule from ReadOptionalAttribute calls, each given a parser.
 * The parsers are the dimensional value types' Parse and int.Parse with the invariant culture,
 * bool.Parse, or Enum.Parse. Each Write method opens the element under the same key, writes its
 * settings under the attribute keys the reader looks up, and closes it, so keys must stay
 * identical on both sides for saved files to read back.
 */
using System.Globalization;
using System.Xml;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.Serilization;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.Serialization
{
    /// <summary>
    /// The advanced rules' elements that had a reader or a writer only: each rule kind's settings
    /// as attributes of its element, read back under the names written.
    /// </summary>
    internal partial class ConstraintDocumentXmlSerializer
    {
        /// <summary>
        /// MinimumAngle is parsed by AngleDegreeValue.Parse with the invariant culture.
        /// CheckTracksOnly goes through bool.Parse, which accepts True or False in any letter case
        /// and throws FormatException on any other text.
        /// </summary>
        private AcuteAngleData? ReadAcuteAngle(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, AcuteAngleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new AcuteAngleData
            {
                MinimumAngle = reader.ReadOptionalAttribute(MinimumAngleKey, x => AngleDegreeValue.Parse(x, CultureInfo.InvariantCulture)),
                CheckTracksOnly = reader.ReadOptionalAttribute(CheckTracksOnlyKey, bool.Parse)
            };
        }

        /// <summary>
        /// Only the Minimum attribute is read, as a LengthValue. No matching writer sits among
        /// these methods.
        /// </summary>
        private BoardOutlineClearanceData? ReadBoardOutlineClearance(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, BoardOutlineClearanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new BoardOutlineClearanceData
            {
                Minimum = reader.ReadOptionalAttribute(MinimumKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and accepts either a member name or a number. Text
        /// naming no member throws ArgumentException, so a misspelled orientation stops the read.
        /// </summary>
        private ComponentOrientationsData? ReadComponentOrientations(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, ComponentOrientationsKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new ComponentOrientationsData
            {
                Orientation = reader.ReadOptionalAttribute(OrientationKey, x => (ComponentOrientationKind)Enum.Parse(typeof(ComponentOrientationKind), x))
            };
        }

        /// <summary>
        /// The element name is the literal Creepage rather than a key constant, still matched
        /// ignoring case. Distance is a LengthValue, and the two flags go through bool.Parse.
        /// </summary>
        private CreepageData? ReadCreepage(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, "Creepage", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new CreepageData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                IgnoreInternalLayers = reader.ReadOptionalAttribute(IgnoreInternalLayersKey, bool.Parse),
                ApplyToPolygonPour = reader.ReadOptionalAttribute(ApplyToPolygonPourKey, bool.Parse)
            };
        }

        /// <summary>
        /// FlightTimeFalling and FlightTimeRising both read a Maximum attribute as a
        /// TimeNanosecondValue, so only the element name tells them apart.
        /// </summary>
        private FlightTimeFallingData? ReadFlightTimeFalling(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, FlightTimeFallingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new FlightTimeFallingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Reads the same Maximum attribute under FlightTimeRisingKey, the element
        /// WriteFlightTimeRising produces.
        /// </summary>
        private FlightTimeRisingData? ReadFlightTimeRising(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, FlightTimeRisingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new FlightTimeRisingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Thickness is the single setting, parsed as a LengthValue.
        /// </summary>
        private MinimumAnnularRingData? ReadMinimumAnnularRing(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, MinimumAnnularRingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new MinimumAnnularRingData
            {
                Thickness = reader.ReadOptionalAttribute(ThicknessKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// A matching element yields a NetsToIgnoreData with nothing taken from attributes, so the
        /// element's presence alone creates the rule.
        /// </summary>
        private NetsToIgnoreData? ReadNetsToIgnore(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, NetsToIgnoreKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new NetsToIgnoreData
            {
            };
        }

        /// <summary>
        /// The overshoot, undershoot and signal base readers all parse a Maximum attribute as an
        /// ElectricVoltageValue. The element name decides which rule class is built.
        /// </summary>
        private OvershootFallingData? ReadOvershootFalling(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, OvershootFallingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new OvershootFallingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Same Maximum voltage as the falling variant, read under OvershootRisingKey.
        /// </summary>
        private OvershootRisingData? ReadOvershootRising(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, OvershootRisingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new OvershootRisingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Gap and Limit are lengths, and CheckingType is a LayerCheckingType parsed
        /// case-sensitively by Enum.Parse.
        /// </summary>
        private ParallelSegmentData? ReadParallelSegment(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, ParallelSegmentKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new ParallelSegmentData
            {
                Gap = reader.ReadOptionalAttribute(GapKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Limit = reader.ReadOptionalAttribute(LimitKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                CheckingType = reader.ReadOptionalAttribute(CheckingTypeKey, x => (LayerCheckingType)Enum.Parse(typeof(LayerCheckingType), x))
            };
        }

        /// <summary>
        /// The two layer flags are read independently. Nothing here requires either one to be true.
        /// </summary>
        private PermittedLayersData? ReadPermittedLayers(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, PermittedLayersKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new PermittedLayersData
            {
                UseTopLayer = reader.ReadOptionalAttribute(UseTopLayerKey, bool.Parse),
                UseBottomLayer = reader.ReadOptionalAttribute(UseBottomLayerKey, bool.Parse)
            };
        }

        /// <summary>
        /// The four corner coordinates are taken as written, with no reordering, so X1 may exceed
        /// X2. Two lock flags and two case-sensitive enums follow, under the same attribute names
        /// WriteRoomDefinition writes.
        /// </summary>
        private RoomDefinitionData? ReadRoomDefinition(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoomDefinitionKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new RoomDefinitionData
            {
                X1 = reader.ReadOptionalAttribute(X1Key, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Y1 = reader.ReadOptionalAttribute(Y1Key, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                X2 = reader.ReadOptionalAttribute(X2Key, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Y2 = reader.ReadOptionalAttribute(Y2Key, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                RoomLocked = reader.ReadOptionalAttribute(RoomLockedKey, bool.Parse),
                ComponentLocked = reader.ReadOptionalAttribute(ComponentLockedKey, bool.Parse),
                Style = reader.ReadOptionalAttribute(StyleKey, x => (ConfinementStyle)Enum.Parse(typeof(ConfinementStyle), x)),
                Placement = reader.ReadOptionalAttribute(PlacementKey, x => (RoomPlacementType)Enum.Parse(typeof(RoomPlacementType), x))
            };
        }

        /// <summary>
        /// MinSetBack and MaxSetBack are read independently, so nothing here keeps the minimum at
        /// or below the maximum. CornerType is an enum name.
        /// </summary>
        private RoutingCornersData? ReadRoutingCorners(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingCornersKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new RoutingCornersData
            {
                MinSetBack = reader.ReadOptionalAttribute(MinSetBackKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MaxSetBack = reader.ReadOptionalAttribute(MaxSetBackKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                CornerType = reader.ReadOptionalAttribute(CornerTypeKey, x => (RoutingCornerType)Enum.Parse(typeof(RoutingCornerType), x))
            };
        }

        /// <summary>
        /// The element and its attribute share RoutingPriorityKey. int.Parse with the invariant
        /// culture reads 3 or -1, throws FormatException on 1.5, and throws OverflowException on a
        /// value beyond Int32.
        /// </summary>
        private RoutingPriorityData? ReadRoutingPriority(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingPriorityKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new RoutingPriorityData
            {
                RoutingPriority = reader.ReadOptionalAttribute(RoutingPriorityKey, x => int.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// The element key is SMDPADEntryKey. AnyAngel, Corner and Side are three separate bool
        /// attributes.
        /// </summary>
        private SMDEntryData? ReadSMDEntry(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SMDPADEntryKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SMDEntryData
            {
                AnyAngel = reader.ReadOptionalAttribute(AnyAngelKey, bool.Parse),
                Corner = reader.ReadOptionalAttribute(CornerKey, bool.Parse),
                Side = reader.ReadOptionalAttribute(SideKey, bool.Parse)
            };
        }

        /// <summary>
        /// NeckDown is a RelativePercentValue, parsed with the invariant culture.
        /// </summary>
        private SMDNeckDownData? ReadSMDNeckDown(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SMDNeckDownKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SMDNeckDownData
            {
                NeckDown = reader.ReadOptionalAttribute(NeckDownKey, x => RelativePercentValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// SMDToCorner and SMDToPlane each keep a single Distance length, and only the element key
        /// differs.
        /// </summary>
        private SMDToCornerData? ReadSMDToCorner(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SMDToCornerKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SMDToCornerData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Reads Distance under SMDToPlaneKey, like the corner reader.
        /// </summary>
        private SMDToPlaneData? ReadSMDToPlane(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SMDToPlaneKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SMDToPlaneData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Only Maximum is read, as an ElectricVoltageValue, under SignalBaseValueKey.
        /// </summary>
        private SignalBaseValueData? ReadSignalBaseValue(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SignalBaseValueKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SignalBaseValueData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Kind and StartLevel are enums parsed case-sensitively, and the three times are
        /// TimeNanosecondValue. These five attribute names are the ones WriteSignalStimulus writes.
        /// </summary>
        private SignalStimulusData? ReadSignalStimulus(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SignalStimulusKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SignalStimulusData
            {
                Kind = reader.ReadOptionalAttribute(KindKey, x => (StimulusKind)Enum.Parse(typeof(StimulusKind), x)),
                StartLevel = reader.ReadOptionalAttribute(StartLevelKey, x => (SignalLevelKind)Enum.Parse(typeof(SignalLevelKind), x)),
                StartTime = reader.ReadOptionalAttribute(StartTimeKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                StopTime = reader.ReadOptionalAttribute(StopTimeKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture)),
                PeriodTime = reader.ReadOptionalAttribute(PeriodTimeKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Unlike the other voltage readers, this one reads a Minimum attribute, the name
        /// WriteSignalTopValue writes.
        /// </summary>
        private SignalTopValueData? ReadSignalTopValue(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SignalTopValueKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SignalTopValueData
            {
                Minimum = reader.ReadOptionalAttribute(MinimumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// The slope readers take a Maximum time in nanoseconds, and the falling and rising
        /// variants differ only in element key.
        /// </summary>
        private SlopeFallingData? ReadSlopeFalling(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SlopeFallingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SlopeFallingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Same Maximum time as the falling slope, under SlopeRisingKey.
        /// </summary>
        private SlopeRisingData? ReadSlopeRising(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SlopeRisingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SlopeRisingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => TimeNanosecondValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Top and Bottom are two lengths, and four flags follow, each read separately.
        /// TopAndBottomLinked is read as stored and does not copy Top onto Bottom here.
        /// </summary>
        private SolderMaskExpansionData? ReadSolderMaskExpansion(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SolderMaskExpansionKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SolderMaskExpansionData
            {
                Top = reader.ReadOptionalAttribute(TopKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Bottom = reader.ReadOptionalAttribute(BottomKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                FromHoleEdge = reader.ReadOptionalAttribute(FromHoleEdgeKey, bool.Parse),
                TopAndBottomLinked = reader.ReadOptionalAttribute(TopAndBottomLinkedKey, bool.Parse),
                TentingTop = reader.ReadOptionalAttribute(TentingTopKey, bool.Parse),
                TentingBottom = reader.ReadOptionalAttribute(TentingBottomKey, bool.Parse)
            };
        }

        /// <summary>
        /// Voltage is the one attribute, parsed as an ElectricVoltageValue.
        /// </summary>
        private SupplyNetsData? ReadSupplyNets(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SupplyNetsKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new SupplyNetsData
            {
                Voltage = reader.ReadOptionalAttribute(VoltageKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Like NetsToIgnore, the element carries no attribute read here, so matching
        /// UnconnectedPinKey is enough to create the rule.
        /// </summary>
        private UnConnectedPinData? ReadUnConnectedPin(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, UnconnectedPinKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new UnConnectedPinData
            {
            };
        }

        /// <summary>
        /// The undershoot readers parse Maximum as a voltage, the same way the overshoot readers
        /// do.
        /// </summary>
        private UndershootFallingData? ReadUndershootFalling(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, UndershootFallingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new UndershootFallingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Rising counterpart of the undershoot reader, under UndershootRisingKey.
        /// </summary>
        private UndershootRisingData? ReadUndershootRising(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, UndershootRisingKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new UndershootRisingData
            {
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => ElectricVoltageValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Allow is the only flag, and WriteViasUnderSMD writes it as True or False.
        /// </summary>
        private ViasUnderSMDData? ReadViasUnderSMD(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, ViasUnderSMDKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new ViasUnderSMDData
            {
                Allow = reader.ReadOptionalAttribute(AllowKey, bool.Parse)
            };
        }

        /// <summary>
        /// Five independent lengths are read: finger space, finger margin, wire-to-wire, and the
        /// two wire length bounds, whose order is not checked.
        /// </summary>
        private WirebondData? ReadWirebond(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, WirebondKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new WirebondData
            {
                BondFingerSpace = reader.ReadOptionalAttribute(BondFingerSpaceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                BondFingerMargin = reader.ReadOptionalAttribute(BondFingerMarginKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                WireToWire = reader.ReadOptionalAttribute(WireToWireKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MinWireLength = reader.ReadOptionalAttribute(MinWireLengthKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MaxWireLength = reader.ReadOptionalAttribute(MaxWireLengthKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// The element name is the literal ZAxisClearance, matched ignoring case, and it carries
        /// one Distance length.
        /// </summary>
        private ZAxisClearanceData? ReadZAxisClearance(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, "ZAxisClearance", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new ZAxisClearanceData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// bool.ToString with the invariant culture writes True or False, which bool.Parse reads
        /// back. The angle is written by ToInvariantAsIsString for AngleDegreeValue.Parse to read.
        /// </summary>
        private void WriteAcuteAngle(XmlWriter writer, IAcuteAngleData ruleData)
        {
            writer.WriteStartElement(AcuteAngleKey);
            writer.WriteAttributeString(MinimumAngleKey, ruleData.MinimumAngle.ToInvariantAsIsString());
            writer.WriteAttributeString(CheckTracksOnlyKey, ruleData.CheckTracksOnly.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Enum ToString writes the member name, or the number when the value names no member.
        /// Enum.Parse in ReadComponentOrientations accepts both, so either form reads back.
        /// </summary>
        private void WriteComponentOrientations(XmlWriter writer, IComponentOrientationsData ruleData)
        {
            writer.WriteStartElement(ComponentOrientationsKey);
            writer.WriteAttributeString(OrientationKey, ruleData.Orientation.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the Maximum that ReadFlightTimeRising parses as a TimeNanosecondValue.
        /// </summary>
        private void WriteFlightTimeRising(XmlWriter writer, IFlightTimeRisingData ruleData)
        {
            writer.WriteStartElement(FlightTimeRisingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes Thickness under the key ReadMinimumAnnularRing looks up.
        /// </summary>
        private void WriteMinimumAnnularRing(XmlWriter writer, IMinimumAnnularRingData ruleData)
        {
            writer.WriteStartElement(MinimumAnnularRingKey);
            writer.WriteAttributeString(ThicknessKey, ruleData.Thickness.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element with no attributes, which ReadNetsToIgnore recognises by name alone.
        /// </summary>
        private void WriteNetsToIgnore(XmlWriter writer, INetsToIgnoreData ruleData)
        {
            writer.WriteStartElement(NetsToIgnoreKey);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the voltage Maximum under the shared MaximumKey, the attribute both overshoot
        /// readers use.
        /// </summary>
        private void WriteOvershootFalling(XmlWriter writer, IOvershootFallingData ruleData)
        {
            writer.WriteStartElement(OvershootFallingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Rising counterpart, differing only in element key.
        /// </summary>
        private void WriteOvershootRising(XmlWriter writer, IOvershootRisingData ruleData)
        {
            writer.WriteStartElement(OvershootRisingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes Gap and Limit as lengths and CheckingType by enum name, the three names
        /// ReadParallelSegment looks up.
        /// </summary>
        private void WriteParallelSegment(XmlWriter writer, IParallelSegmentData ruleData)
        {
            writer.WriteStartElement(ParallelSegmentKey);
            writer.WriteAttributeString(GapKey, ruleData.Gap.ToInvariantAsIsString());
            writer.WriteAttributeString(LimitKey, ruleData.Limit.ToInvariantAsIsString());
            writer.WriteAttributeString(CheckingTypeKey, ruleData.CheckingType.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Both flags are always written, as True or False.
        /// </summary>
        private void WritePermittedLayers(XmlWriter writer, IPermittedLayersData ruleData)
        {
            writer.WriteStartElement(PermittedLayersKey);
            writer.WriteAttributeString(UseTopLayerKey, ruleData.UseTopLayer.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(UseBottomLayerKey, ruleData.UseBottomLayer.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// All eight settings are written every time, so a written room element always carries
        /// every attribute its reader asks for.
        /// </summary>
        private void WriteRoomDefinition(XmlWriter writer, IRoomDefinitionData ruleData)
        {
            writer.WriteStartElement(RoomDefinitionKey);
            writer.WriteAttributeString(X1Key, ruleData.X1.ToInvariantAsIsString());
            writer.WriteAttributeString(Y1Key, ruleData.Y1.ToInvariantAsIsString());
            writer.WriteAttributeString(X2Key, ruleData.X2.ToInvariantAsIsString());
            writer.WriteAttributeString(Y2Key, ruleData.Y2.ToInvariantAsIsString());
            writer.WriteAttributeString(RoomLockedKey, ruleData.RoomLocked.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ComponentLockedKey, ruleData.ComponentLocked.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(StyleKey, ruleData.Style.ToString());
            writer.WriteAttributeString(PlacementKey, ruleData.Placement.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes Distance, the one attribute ReadSMDToCorner reads.
        /// </summary>
        private void WriteSMDToCorner(XmlWriter writer, ISMDToCornerData ruleData)
        {
            writer.WriteStartElement(SMDToCornerKey);
            writer.WriteAttributeString(DistanceKey, ruleData.Distance.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the base value under MaximumKey, matching ReadSignalBaseValue.
        /// </summary>
        private void WriteSignalBaseValue(XmlWriter writer, ISignalBaseValueData ruleData)
        {
            writer.WriteStartElement(SignalBaseValueKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The enums are written by member name and the times through ToInvariantAsIsString, in the
        /// attribute names ReadSignalStimulus uses.
        /// </summary>
        private void WriteSignalStimulus(XmlWriter writer, ISignalStimulusData ruleData)
        {
            writer.WriteStartElement(SignalStimulusKey);
            writer.WriteAttributeString(KindKey, ruleData.Kind.ToString());
            writer.WriteAttributeString(StartLevelKey, ruleData.StartLevel.ToString());
            writer.WriteAttributeString(StartTimeKey, ruleData.StartTime.ToInvariantAsIsString());
            writer.WriteAttributeString(StopTimeKey, ruleData.StopTime.ToInvariantAsIsString());
            writer.WriteAttributeString(PeriodTimeKey, ruleData.PeriodTime.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The top value is stored under MinimumKey, not MaximumKey, matching ReadSignalTopValue.
        /// </summary>
        private void WriteSignalTopValue(XmlWriter writer, ISignalTopValueData ruleData)
        {
            writer.WriteStartElement(SignalTopValueKey);
            writer.WriteAttributeString(MinimumKey, ruleData.Minimum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes Maximum as a voltage, the same layout as the overshoot writers.
        /// </summary>
        private void WriteUndershootFalling(XmlWriter writer, IUndershootFallingData ruleData)
        {
            writer.WriteStartElement(UndershootFallingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Rising counterpart, under UndershootRisingKey.
        /// </summary>
        private void WriteUndershootRising(XmlWriter writer, IUndershootRisingData ruleData)
        {
            writer.WriteStartElement(UndershootRisingKey);
            writer.WriteAttributeString(MaximumKey, ruleData.Maximum.ToInvariantAsIsString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the single Allow flag, which ReadViasUnderSMD parses with bool.Parse.
        /// </summary>
        private void WriteViasUnderSMD(XmlWriter writer, IViasUnderSMDData ruleData)
        {
            writer.WriteStartElement(ViasUnderSMDKey);
            writer.WriteAttributeString(AllowKey, ruleData.Allow.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
