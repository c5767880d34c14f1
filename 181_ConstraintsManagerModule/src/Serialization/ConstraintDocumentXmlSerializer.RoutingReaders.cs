/*
 * Turns the routing, impedance, topology, clearance, polygon-connect and via-style rule elements
 * of a constraint document into rule data objects, one reader per element. Each reader first
 * checks the current element's local name case-insensitively and returns null without moving the
 * reader if it does not match, so a caller can try readers in turn on the same element. Rule
 * attributes are read from the start element, then child elements are walked with
 * ReadChildElements, and unknown children are skipped whole. Layer-based rules resolve layers
 * through the shared layersMap field, whose entries carry id, name, type and order and are keyed
 * by an (id, type) pair.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System;
using System.Xml;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.Serilization;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

namespace ConstraintsManager.Module.Serialization
{
    partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
        /// <summary>
        /// Reads the <RoutingLayers>...</RoutingLayers> element.
        /// </summary>
        private RoutingLayersData ReadRoutingLayersRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingLayersKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Solder and paste layers never get a routing entry, so a RoutingByLayer element
            // naming one of them has no effect.
            HashSet<LayerType> hotSpotLayers = new() { LayerType.TopSolder, LayerType.Paste, LayerType.BotSolder };

            // Every remaining layer is added up front in ascending Order, disabled by default; the
            // child elements only switch layers on. For example, orders 2, 1 and 3 where order 3
            // is a Paste layer give a list of the order-1 layer then the order-2 layer.
            var ruleData = new RoutingLayersData();
            // Lookup by layer id only, so kept layers must have distinct ids: Add throws on a
            // repeated id.
            var routingByLayersMap = new Dictionary<uint, RoutingByLayerData>();
            foreach (var item in layersMap.OrderBy(x => x.Value.Order))
            {
                if (hotSpotLayers.Contains(item.Value.LayerType))
                {
                    continue;
                }

                RoutingByLayerData layer = new(ruleData)
                {
                    Identity = item.Value.LayerId,
                    Name = item.Value.LayerName,
                    Order = item.Value.Order
                };

                routingByLayersMap.Add(item.Value.LayerId, layer);
                ruleData.RoutingLayers.Add(layer);
            }

            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, RoutingByLayerKey, StringComparison.OrdinalIgnoreCase))
                {
                    // A missing LayerId attribute becomes 0, which only enables something if a
                    // kept layer really has id 0; an id with no kept layer is ignored.
                    var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture), default(uint));
                    if (routingByLayersMap.TryGetValue(layerId, out var layer))
                    {
                        layer.IsEnabled = true;
                    }
                    // The child's data is all in attributes, so Read simply steps past it to the
                    // next sibling.
                    reader.Read();
                }
                else
                {
                    // Skip moves past the whole unknown element, children included, so the walk
                    // stays on sibling level.
                    reader.Skip();
                }
            });

            return ruleData;
        }

        /// <summary>
        /// Reads the <MaxMinImpedance>...</MaxMinImpedance> element.
        /// </summary>
        private RuleData ReadMaxMinImpedanceRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, MaxMinImpedanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Missing Minimum or Maximum attributes leave the default resistance value; text is
            // parsed with the invariant culture so decimal separators do not depend on the machine
            // locale.
            var ruleData = new MaxMinImpedanceData
            {
                Minimum = reader.ReadOptionalAttribute(
                    MinimumKey,
                    x => ElectricResistanceValue.Parse(x, CultureInfo.InvariantCulture, null),
                    default(ElectricResistanceValue)),
                Maximum = reader.ReadOptionalAttribute(
                    MaximumKey,
                    x => ElectricResistanceValue.Parse(x, CultureInfo.InvariantCulture, null),
                    default(ElectricResistanceValue)),
            };

            // Moves past the element so the caller continues after it.
            reader.Read();
            return ruleData;
        }

        private RoutingTopologyData ReadRoutingTopologyRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingTopologyKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new RoutingTopologyData();

            // Enum.Parse here is case-sensitive and throws on a name that is not a
            // RoutingTopologyType member; an absent attribute gives the enum default.
            ruleData.Topology = reader.ReadOptionalAttribute(
                TopologyKey,
                x => (RoutingTopologyType)Enum.Parse(typeof(RoutingTopologyType), x),
                default(RoutingTopologyType));

            reader.Read();
            return ruleData;
        }

        private SameNetClearanceData ReadSameNetClearance(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, SameNetClearanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new SameNetClearanceData();
            // Same-net and physical clearance share one element layout, so both readers fill their
            // object through ReadPhysicalClearanceRule, which accepts the same-net type as a
            // PhysicalClearanceData.
            ReadPhysicalClearanceRule(reader, ruleData);

            return ruleData;
        }

        private PhysicalClearanceData ReadPhysicalClearance(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, PhysicalClearanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new PhysicalClearanceData();
            ReadPhysicalClearanceRule(reader, ruleData);

            return ruleData;
        }

        /// <summary>
        /// Builds one ClearanceData per ClearanceByLayer child and stores it against the matching
        /// layer; children of any other name are skipped.
        /// </summary>
        private void ReadPhysicalClearanceRule(XmlReader reader, PhysicalClearanceData ruleData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ClearanceByLayerKey, StringComparison.OrdinalIgnoreCase))
                {
                    // Layer id, type and scope are read before descending into the children, while
                    // the reader still sits on the ClearanceByLayer start element; missing values
                    // fall back to 0 and the enum defaults.
                    var layerId = reader.ReadOptionalAttribute(LayerIdKey, x => uint.Parse(x, CultureInfo.InvariantCulture), default(uint));
                    var layerType = reader.ReadOptionalAttribute(LayerTypeKey, (value => (LayerType)Enum.Parse(typeof(LayerType), value)), default(LayerType));
                    var scopeType = reader.ReadOptionalAttribute(ScopeTypeKey, (value => (NetScope)Enum.Parse(typeof(NetScope), value)), default(NetScope));

                    var clearanceRule = new ClearanceData { NetScope = scopeType };

                    reader.ReadChildElements(() =>
                    {
                        // Each ClearanceMap gives one object-to-object minimum for this layer,
                        // with the two object types as attributes and the length as element text.
                        if (string.Equals(reader.LocalName, ClearanceMapKey, StringComparison.OrdinalIgnoreCase))
                        {
                            var clearanceFrom = reader.ReadOptionalAttribute(ClearanceFromKey, x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x), default(ObjectClearanceType));
                            var clearanceTo = reader.ReadOptionalAttribute(ClearanceToKey, x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x), default(ObjectClearanceType));
                            // ReadElementContentAsString also consumes the end tag, which is why
                            // this branch has no separate Read.
                            var minimum = LengthValue.Parse(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture, null);

                            var objectClearanceKey = new ClearanceKey(clearanceFrom, clearanceTo);
                            // A second ClearanceMap with the same from and to pair makes Add
                            // throw, since the pair is the matrix key.
                            clearanceRule.ClearanceByObjectTypeMatrix.Add(objectClearanceKey, new ClearanceByTypeData(objectClearanceKey, clearanceRule) { Minimum = minimum });
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });

                    // The layer is matched on both id and type; if no layer fits, the parsed
                    // clearance is dropped without error.
                    if (layersMap.TryGetValue((layerId, layerType), out var layer))
                    {
                        ruleData.LayerToClearancePrimitivesMap.Add(layer, clearanceRule);
                    }
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        private PolygonConnectStyleData ReadPolygonConnectStyleRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, PolygonConnectStyleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new PolygonConnectStyleData();

            // Advanced defaults to false when absent; bool.Parse accepts only true or false text,
            // ignoring case.
            ruleData.Advanced = reader.ReadOptionalAttribute(AdvancedKey, bool.Parse, false);

            reader.ReadChildElements(() =>
            {
                // Unlike the other element checks, this comparison is ordinal and case-sensitive.
                if (reader.LocalName == ConnectTypeKey)
                {
                    var connectType = reader.ReadOptionalAttribute(
                        TypeKey,
                        x => (PolygonConnectPrimitiveType)Enum.Parse(typeof(PolygonConnectPrimitiveType), x),
                        default(PolygonConnectPrimitiveType));

                    // Selects which of the rule's existing per-type entries to fill: Pad maps to
                    // THPad, SMDPad to SMDPad and Via to Via. Any other type leaves this null, so
                    // its attributes are ignored.
                    PolygonConnectStyleByTypeData connectStyleData = null;
                    switch (connectType)
                    {
                        case PolygonConnectPrimitiveType.Pad:
                            connectStyleData = (PolygonConnectStyleByTypeData)ruleData.THPad;
                            break;
                        case PolygonConnectPrimitiveType.SMDPad:
                            connectStyleData = (PolygonConnectStyleByTypeData)ruleData.SMDPad;
                            break;
                        case PolygonConnectPrimitiveType.Via:
                            connectStyleData = (PolygonConnectStyleByTypeData)ruleData.Via;
                            break;
                    }

                    // Each attribute is applied to the selected entry; a repeated ConnectType for
                    // the same type overwrites the earlier values, and absent attributes reset a
                    // field to its default.
                    if (connectStyleData != null)
                    {
                        connectStyleData.AirGap = reader.ReadOptionalAttribute(
                            AirGapKey,
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null),
                            default(LengthValue));

                        connectStyleData.ConductorWidth = reader.ReadOptionalAttribute(
                            ConductorWidthKey,
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null),
                            default(LengthValue));

                        connectStyleData.ConnectStyle = reader.ReadOptionalAttribute(
                            ConnectStyleKey,
                            x => (PlaneConnectStyle)Enum.Parse(typeof(PlaneConnectStyle), x),
                            default(PlaneConnectStyle));

                        connectStyleData.Rotation = reader.ReadOptionalAttribute(
                            RotationKey,
                            x => (PlaneRotation)Enum.Parse(typeof(PlaneRotation), x),
                            default(PlaneRotation));

                        connectStyleData.ConductorsCount = reader.ReadOptionalAttribute(
                            ConductorsCountKey,
                            x => (ConductorsCountType)Enum.Parse(typeof(ConductorsCountType), x),
                            default(ConductorsCountType));
                    }

                    // Consumes the ConnectType element whether or not its type was recognised,
                    // keeping the walk on sibling level.
                    reader.Read();
                }
                else
                {
                    reader.Skip();
                }
            });

            return ruleData;
        }

        private RoutingViasData ReadRoutingViaStyleRule(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, RoutingViaStyleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var ruleData = new RoutingViasData();

            // The via type is an attribute of the rule element itself, so it is read before the
            // children are walked.
            ruleData.ViaType = reader.ReadOptionalAttribute(
                ViaTypeKey,
                x => (RoutingViaType)Enum.Parse(typeof(RoutingViaType), x),
                default(RoutingViaType));

            reader.ReadChildElements(() =>
            {
                // The Data child carries all six diameter and hole-size limits as attributes; a
                // later Data element would replace every one of them, with absent ones reset to
                // the default length.
                if (string.Equals(reader.LocalName, DataKey, StringComparison.OrdinalIgnoreCase))
                {
                    ruleData.ViaDiameterMin = reader.ReadOptionalAttribute(ViaDiameterMinKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                    ruleData.ViaDiameterPreferred = reader.ReadOptionalAttribute(ViaDiameterPreferredKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                    ruleData.ViaDiameterMax = reader.ReadOptionalAttribute(ViaDiameterMaxKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                    ruleData.ViaHoleSizeMin = reader.ReadOptionalAttribute(ViaHoleSizeMinKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                    ruleData.ViaHoleSizePreferred = reader.ReadOptionalAttribute(ViaHoleSizePreferredKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                    ruleData.ViaHoleSizeMax = reader.ReadOptionalAttribute(ViaHoleSizeMaxKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));

                    reader.Read();
                }
                else if (string.Equals(reader.LocalName, TemplatesKey, StringComparison.OrdinalIgnoreCase))
                {
                    // Templates is a container, so it gets its own nested walk; that walk consumes
                    // the container, so no Read follows it.
                    reader.ReadChildElements(() =>
                    {
                        if (string.Equals(reader.LocalName, TemplateKey, StringComparison.OrdinalIgnoreCase))
                        {
                            // Each Template becomes a new entry appended in document order; absent
                            // text attributes stay null and IsEnabled defaults to false.
                            var templateData = new RoutingViasTemplateData(ruleData)
                            {
                                TemplateId = reader.ReadOptionalAttribute(TemplateIdKey, x => x, null),
                                Name = reader.ReadOptionalAttribute(NameKey, x => x, null),
                                Description = reader.ReadOptionalAttribute(DescriptionKey, x => x, null),
                                IsEnabled = reader.ReadOptionalAttribute(IsEnabledKey, bool.Parse, false),
                                Library = reader.ReadOptionalAttribute(LibraryKey, x => x, null)
                            };

                            ruleData.Templates.Add(templateData);

                            reader.Read();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });

            return ruleData;
        }
    }
}
