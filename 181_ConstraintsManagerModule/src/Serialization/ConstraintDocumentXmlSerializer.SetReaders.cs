/*
 * Reads the clearance, clearance-filter and advanced-rule parts of an XML constraint document and
 * turns them into data-model objects. Clearance sets go both into the ConstraintsDocument and into
 * the clearanceConstraintSets map keyed by set identity. Per-layer clearances are kept only when
 * their layer id and layer type match an entry in layersMap, so FillLayersMap has to run before
 * any clearance set is read. Every ReadChildElements callback moves the reader past the element it
 * was given, by Skip, Read or ReadElementContentAsString. An advanced set tries each rule-family
 * reader in turn, and the first one that returns a rule is used.
 */
using System.Globalization;
using System.Xml;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.Variables;
using ConstraintsManager.Contracts.DataModels.Constants;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Objects;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.ReturnPath;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.UnifiedConstraints;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Runtimes;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Filters;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Composite;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Objects;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Plane.PowerPlaneConnectStyle;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.ReturnPath;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Serilization;

namespace ConstraintsManager.Module.Serialization
{
    internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
        /// <summary>
        /// Builds the lookup that ReadClearanceByLayer uses to turn an id and type read from XML
        /// into a layer object. The predefined layers are added first, then the signal layers. The
        /// key is the pair of layer id and layer type, so one id can appear under two different
        /// types.
        /// </summary>
        private void FillLayersMap()
        {
            // Clearing first means a second call rebuilds the map from the repository's current
            // layers instead of mixing in layers from an earlier document.
            layersMap.Clear();

            foreach (var layer in boardInformationRepository.GetPredefinedLayers())
            {
                layersMap.Add((layer.LayerId, layer.LayerType), layer);
            }

            foreach (var layer in boardInformationRepository.GetSignalLayers())
            {
                layersMap.Add((layer.LayerId, layer.LayerType), layer);
            }
        }

        /// <summary>
        /// Only children named by ClearanceConstraintSetKey are read, with the name compared
        /// case-insensitively. Any other child element is skipped whole.
        /// </summary>
        private void ReadClearanceConstraintSets(XmlReader reader, ConstraintsDocument documentData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ClearanceConstraintSetKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadClearanceConstraintSet(reader, documentData);
                    // The return stops the Skip below from also running after the set has been
                    // read, which would jump over the next sibling.
                    return;
                }

                reader.Skip();
            });
        }

        /// <summary>
        /// The same set object is stored twice: in clearanceConstraintSets under its Identity, so
        /// later lookups by id can find it, and in the document's own list.
        /// </summary>
        private void ReadClearanceConstraintSet(XmlReader reader, ConstraintsDocument documentData)
        {
            ClearanceConstraintSetData constraintSetData = ReadConstraintSetDataImpl(reader);
            clearanceConstraintSets.Add(constraintSetData.Identity, constraintSetData);
            documentData.ClearanceConstraintSets.Add(constraintSetData);
        }

        private ClearanceConstraintSetData ReadConstraintSetDataImpl(XmlReader reader)
        {
            // If the Id attribute is missing, Guid.Parse gets an empty string and throws
            // FormatException. Every clearance set therefore needs a valid GUID id.
            Guid id = Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty);
            string? name = reader.GetAttribute(NameKey);

            var constraintSetData = new ClearanceConstraintSetData(id)
            {
                Name = name,
            };

            reader.ReadChildElements(() =>
            {
                // These cases compare names case-sensitively, unlike the OrdinalIgnoreCase checks
                // used for the list elements elsewhere in this reader.
                switch (reader.LocalName)
                {
                    case ClearancesKey:
                        // The clearances container holds one ClearanceByLayer child per layer.
                        // Each of these fills one entry of the set's ClearanceRulesMap.
                        reader.ReadChildElements(() =>
                        {
                            if (string.Equals(reader.LocalName, ClearanceByLayerKey, StringComparison.OrdinalIgnoreCase))
                            {
                                ReadClearanceByLayer(constraintSetData, reader);
                                return;
                            }

                            reader.Skip();
                        });
                        break;

                    case "Creepage":
                        // The creepage and z-axis readers take only attributes. The Read call
                        // after each one moves off that element so the next callback starts on the
                        // following sibling.
                        ReadCreepageRule(constraintSetData, reader);
                        reader.Read();
                        break;

                    case "ZAxisClearance":
                        ReadZAxisClearanceRule(constraintSetData, reader);
                        reader.Read();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            return constraintSetData;
        }

        private void ReadClearanceFilters(XmlReader reader, ConstraintsDocument documentData)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ClearanceFilterKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadClearanceFilter(reader, documentData);
                    return;
                }

                reader.Skip();
            });
        }

        private void ReadClearanceFilter(XmlReader reader, ConstraintsDocument documentData)
        {
            ClearanceFilterData filterData = ReadClearanceFilterImpl(reader);
            documentData.ClearanceFilters.Add(filterData);
        }

        /// <summary>
        /// The attributes are captured before Skip, because Skip moves the reader past the element
        /// and GetAttribute would then read a different node. The filter has no child content that
        /// is used.
        /// </summary>
        private ClearanceFilterData ReadClearanceFilterImpl(XmlReader reader)
        {
            string? name = reader.GetAttribute(NameKey);
            string? expression = reader.GetAttribute(ClearanceFilterExpressionKey);

            reader.Skip();

            return new ClearanceFilterData(name, expression);
        }

        /// <summary>
        /// Parses the layer id in invariant culture and the layer type by enum name. For example,
        /// LayerId="3" and LayerType="Signal" give the key (3, Signal). The matrix is always read,
        /// even when that key is not in layersMap. This consumes the element's children so the
        /// reader stays aligned, and the rule is then simply dropped.
        /// </summary>
        private void ReadClearanceByLayer(ClearanceConstraintSetData constraintSetData, XmlReader reader)
        {
            uint id = reader.ReadOptionalAttribute(LayerIdKey, static x => uint.Parse(x, CultureInfo.InvariantCulture));
            var layerType = reader.ReadOptionalAttribute(LayerTypeKey, static x => (LayerType)Enum.Parse(typeof(LayerType), x));

            var rule = new ClearanceData();
            ReadClearanceByObjectTypeMatrix(reader, rule.ClearanceByObjectTypeMatrix, rule);

            var key = (id, layerType);
            // A clearance for an unknown layer is discarded without any error being recorded.
            if (layersMap.TryGetValue(key, out var layerData))
            {
                constraintSetData.ClearanceRulesMap.Add(layerData, rule);
            }
        }

        /// <summary>
        /// Returns null when the requested rule type is not Clearance, or when the current element
        /// is not the clearance element. This lets the ?? chain in ReadAdvancedConstraintSetImpl
        /// move on to the next reader.
        /// </summary>
        private ClearanceData? ReadClearanceRule(RuleType ruleType, XmlReader reader)
        {
            if (ruleType != RuleType.Clearance)
            {
                return null;
            }

            if (!string.Equals(reader.LocalName, ClearanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // NetScope is parsed by enum name, and the three flags are parsed with bool.Parse,
            // which accepts "true" or "false" in any letter case.
            var rule = new ClearanceData
            {
                NetScope = reader.ReadOptionalAttribute(NetScopeKey, (value => (NetScope)Enum.Parse(typeof(NetScope), value))),
                IgnorePadToPadClearance = reader.ReadOptionalAttribute(IgnorePadToPadClearanceKey, bool.Parse),
                IsAdvancedMode = reader.ReadOptionalAttribute(IsAdvancedModeKey, bool.Parse),
                IsPartial = reader.ReadOptionalAttribute(IsPartialKey, bool.Parse)
            };

            ReadClearanceByObjectTypeMatrix(reader, rule.ClearanceByObjectTypeMatrix, rule);

            return rule;
        }

        /// <summary>
        /// Fills the matrix with one entry per ClearanceMap child. Each entry has a from type, a to
        /// type, an optional inversion flag and a minimum length taken from the element's text.
        /// Because matrix is a Dictionary, a repeated from/to pair makes Add throw
        /// ArgumentException.
        /// </summary>
        private void ReadClearanceByObjectTypeMatrix(XmlReader reader, Dictionary<ClearanceKey, IClearanceByTypeData> matrix, IRuleData rule)
        {
            reader.ReadChildElements(() =>
            {
                if (string.Equals(reader.LocalName, ClearanceMapKey, StringComparison.OrdinalIgnoreCase))
                {
                    var objectTypeFrom = reader.ReadOptionalAttribute(ClearanceFromKey, static x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x));
                    var objectTypeTo = reader.ReadOptionalAttribute(ClearanceToKey, static x => (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), x));
                    var isInverted = reader.ReadOptionalAttribute(IsInvertedKey, bool.Parse);

                    // ReadElementContentAsString reads the text and also moves past the element,
                    // so the attributes must be read before it and no extra Read is needed.
                    var value = LengthValue.Parse(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
                    var pair = new ClearanceKey(objectTypeFrom, objectTypeTo);

                    // The dictionary key is always the pair as written. Only the stored
                    // ClearanceByTypeData gets the inverted pair. For example, From=A, To=B,
                    // IsInverted=true is stored under key (A,B) with data built from
                    // pair.GetInverted().
                    matrix.Add(pair, new ClearanceByTypeData(isInverted ? pair.GetInverted() : pair, rule) { Minimum = value });
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>
        /// Distance is parsed as a LengthValue in invariant culture. Assigning the rule replaces
        /// any earlier one, so if a set has several Creepage elements, the last one wins.
        /// </summary>
        private void ReadCreepageRule(ClearanceConstraintSetData constraintSetData, XmlReader reader)
        {
            var rule = new CreepageData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                IgnoreInternalLayers = reader.ReadOptionalAttribute(IgnoreInternalLayersKey, bool.Parse)
            };

            constraintSetData.CreepageRule = rule;
        }

        /// <summary>
        /// Works the same way as the creepage reader: the distance comes from an attribute, and a
        /// later ZAxisClearance element replaces an earlier one.
        /// </summary>
        private void ReadZAxisClearanceRule(ClearanceConstraintSetData constraintSetData, XmlReader reader)
        {
            var rule = new ZAxisClearanceData
            {
                Distance = reader.ReadOptionalAttribute(DistanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
            };

            constraintSetData.ZAxisClearanceRule = rule;
        }

        /// <summary>
        /// Reads one named scope expression whose expression text is the element's content. Entries
        /// without a name are dropped. If a name is already present, the first entry is kept and
        /// later ones are ignored.
        /// </summary>
        private void ReadScopeExpression(XmlReader reader, Dictionary<string, IExpressionScopeData> expressionScopes)
        {
            Guid id = Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty);
            string? name = reader.GetAttribute(NameKey);
            bool isUserDefined = reader.ReadOptionalAttribute(IsUserDefinedKey, bool.Parse);

            // This call consumes the element, so it must come after all the GetAttribute and
            // ReadOptionalAttribute calls on that element.
            string expression = reader.ReadElementContentAsString();

            if (!string.IsNullOrEmpty(name))
            {
                if (!expressionScopes.ContainsKey(name))
                {
                    expressionScopes.Add(name, new ExpressionScopeData(id, name, expression, isUserDefined, false));
                }
            }
        }

        /// <summary>
        /// Builds an advanced constraint set that holds at most one rule. Only the first
        /// AdvancedRuleItem child that yields a rule is used, and everything after that is skipped.
        /// The item's attributes give the rule type and the shared metadata. Its children give the
        /// scope expressions and the rule body.
        /// </summary>
        private AdvancedConstraintSetData ReadAdvancedConstraintSetImpl(XmlReader reader, IBoardInformationRepository boardInformation)
        {
            Guid id = Guid.Parse(reader.GetAttribute(IdKey) ?? string.Empty);
            string? name = reader.GetAttribute(NameKey);

            var constraintSetData = new AdvancedConstraintSetData(id)
            {
                Name = name,
            };

            reader.ReadChildElements(() =>
            {
                // This name check is case-sensitive, unlike the clearance-list checks.
                if (reader.LocalName != AdvancedRuleItemKey)
                {
                    reader.Skip();
                    return;
                }

                if (constraintSetData.Rule != null)
                {
                    reader.Skip();
                    return;
                }

                // All metadata is read from the item element before descending into its children,
                // because the attributes are no longer reachable once the reader moves inside.
                var ruleType = reader.ReadOptionalAttribute(TypeKey, (value => (RuleType)Enum.Parse(typeof(RuleType), value)));
                var uniqueId = reader.ReadOptionalAttribute(IdKey, static (value) => value);
                var name = reader.ReadOptionalAttribute(NameKey, static (value) => value);
                var scopeExpressionValue = reader.ReadOptionalAttribute(ScopeExpressionKey, static (value) => value);
                var scopeExpression2Value = reader.ReadOptionalAttribute(ScopeExpression2Key, static (value) => value);
                var isEnabled = reader.ReadOptionalAttribute(IsEnabledKey, bool.Parse);
                var priority = reader.ReadOptionalAttribute(PriorityKey, static (value) => ushort.Parse(value, CultureInfo.InvariantCulture));
                var comment = reader.ReadOptionalAttribute(CommentKey, static (value) => value);

                // The scope expressions belong to this item alone and are used only to link the
                // rule to its scope objects.
                var localExpressionScopes = new Dictionary<string, IExpressionScopeData>();
                reader.ReadChildElements(() =>
                {
                    if (reader.LocalName == ScopeExpressionsKey)
                    {
                        // Every child of the scope-expression container is passed to
                        // ReadScopeExpression, whatever its element name.
                        reader.ReadChildElements(() =>
                        {
                            ReadScopeExpression(reader, localExpressionScopes);
                        });
                    }
                    else if (constraintSetData.Rule == null)
                    {
                        // The readers are tried in this fixed order, and the first non-null rule
                        // wins. ReadAdvancedRule comes last and handles every type not claimed by
                        // an earlier reader.
                        var rule =
                            ReadElectricalDiffPairsRule(ruleType, reader) ??
                            ReadElectricalNetsRule(ruleType, reader) ??
                            ReadPhysicalConstraintSetRule(ruleType, reader) ??
                            ReadClearanceRule(ruleType, reader) ??
                            ReadAdvancedRule(ruleType, reader, boardInformation);

                        // An error is recorded and the element is skipped. A later sibling element
                        // can still supply the rule, because constraintSetData.Rule is still null.
                        if (rule == null)
                        {
                            AddError($"Failed to read advanced rule: {ruleType}");
                            reader.Skip();
                            return;
                        }

                        rule.IsAdvanced = true;
                        rule.UniqueId = uniqueId;
                        rule.Name = name;
                        rule.ScopeExpressionValue = scopeExpressionValue;
                        // Links the rule to the first local scope whose expression text equals the
                        // attribute value, or to null if none matches. Scopes listed after the
                        // rule element are not yet in localExpressionScopes, so they can never be
                        // linked.
                        rule.ExpressionScopeData = localExpressionScopes.Values.FirstOrDefault(scope => scope.Expression == scopeExpressionValue);
                        rule.ScopeExpression2Value = scopeExpression2Value;
                        rule.ExpressionScopeData2 = localExpressionScopes.Values.FirstOrDefault(scope => scope.Expression == scopeExpression2Value);
                        rule.IsEnabled = isEnabled;
                        rule.Priority = priority;
                        rule.Comment = comment;

                        // Once Rule is set, both the later children of this item and any later
                        // items are skipped.
                        constraintSetData.Rule = rule;
                    }
                    else
                    {
                        reader.Skip();
                    }
                });
            });

            return constraintSetData;
        }

        /// <summary>
        /// Chooses the reader for each advanced-only rule type. Each reader receives the current
        /// element and returns null if it does not recognise it.
        /// </summary>
        private RuleData? ReadAdvancedRule(RuleType ruleType, XmlReader reader, IBoardInformationRepository boardInformation)
        {
            switch (ruleType)
            {
                case RuleType.ShortCircuit: return ReadShortCircuit(reader);
                case RuleType.PowerPlaneConnectStyle: return ReadPowerPlaneConnectStyle(reader);
                case RuleType.RoutingPriority: return ReadRoutingPriority(reader);
                case RuleType.RoutingCorners: return ReadRoutingCorners(reader);
                case RuleType.PlaneClearance: return ReadPowerPlaneClearance(reader);
                case RuleType.SolderMaskExpansion: return ReadSolderMaskExpansion(reader);
                case RuleType.PasteMaskExpansion: return ReadPasteMaskExpansion(reader);
                case RuleType.UnRoutedNet: return ReadUnRoutedNet(reader);
                case RuleType.ComponentClearance: return ReadComponentClearance(reader);
                case RuleType.HoleSize: return ReadHoleSize(reader);
                case RuleType.FabricationTestpoint: return ReadFabricationTestpoint(reader);
                case RuleType.FabricationTestPointUsage: return ReadFabricationTestPointUsage(reader);
                case RuleType.LayerPairs: return ReadLayerPairs(reader);
                case RuleType.FanoutControl: return ReadFanoutControl(reader);
                case RuleType.Height: return ReadHeight(reader);
                case RuleType.HoleToHoleClearance: return ReadHoleToHoleClearance(reader);
                case RuleType.MinimumSolderMaskSliver: return ReadMinimumSolderMaskSliver(reader);
                case RuleType.SilkToSolderMaskClearance: return ReadSilkToSolderMaskClearance(reader);
                case RuleType.SilkToSilkClearance: return ReadSilkToSilkClearance(reader);
                case RuleType.NetAntennae: return ReadNetAntennae(reader);
                case RuleType.AssemblyTestPoint: return ReadAssemblyTestPoint(reader);
                case RuleType.AssemblyTestPointUsage: return ReadAssemblyTestPointUsage(reader);
                case RuleType.UnpouredPolygon: return ReadUnpouredPolygon(reader);
                case RuleType.ParallelSegment: return ReadParallelSegment(reader);
                case RuleType.ViasUnderSMD: return ReadViasUnderSMD(reader);
                case RuleType.MinimumAnnularRing: return ReadMinimumAnnularRing(reader);
                case RuleType.AcuteAngle: return ReadAcuteAngle(reader);
                case RuleType.RoomDefinition: return ReadRoomDefinition(reader);
                case RuleType.SMDToCorner: return ReadSMDToCorner(reader);
                case RuleType.ComponentOrientations: return ReadComponentOrientations(reader);
                case RuleType.PermittedLayers: return ReadPermittedLayers(reader);
                case RuleType.NetsToIgnore: return ReadNetsToIgnore(reader);
                case RuleType.SignalStimulus: return ReadSignalStimulus(reader);
                case RuleType.OvershootFalling: return ReadOvershootFalling(reader);
                case RuleType.OvershootRising: return ReadOvershootRising(reader);
                case RuleType.UndershootFalling: return ReadUndershootFalling(reader);
                case RuleType.UndershootRising: return ReadUndershootRising(reader);
                case RuleType.SignalTopValue: return ReadSignalTopValue(reader);
                case RuleType.SignalBaseValue: return ReadSignalBaseValue(reader);
                case RuleType.FlightTimeRising: return ReadFlightTimeRising(reader);
                case RuleType.FlightTimeFalling: return ReadFlightTimeFalling(reader);
                case RuleType.SlopeRising: return ReadSlopeRising(reader);
                case RuleType.SlopeFalling: return ReadSlopeFalling(reader);
                case RuleType.SupplyNets: return ReadSupplyNets(reader);
                case RuleType.UnConnectedPin: return ReadUnConnectedPin(reader);
                case RuleType.SMDToPlane: return ReadSMDToPlane(reader);
                case RuleType.SMDNeckDown: return ReadSMDNeckDown(reader);
                case RuleType.Wirebond: return ReadWirebond(reader);
                case RuleType.SMDEntry: return ReadSMDEntry(reader);
                case RuleType.BoardOutlineClearance: return ReadBoardOutlineClearance(reader);
                case RuleType.Creepage: return ReadCreepage(reader);
                case RuleType.ZAxisClearance: return ReadZAxisClearance(reader);
                // ReturnPath is the only rule reader here that also needs the board information
                // repository.
                case RuleType.ReturnPath: return ReadReturnPath(reader, boardInformation);
                case RuleType.ComponentFanoutStyle:
                case RuleType.GeneralRouteTopology:
                    // For these two types an error is recorded here, and the caller then records
                    // its own "Failed to read" error, so one element produces two errors.
                    AddError($"Advanced rule not supported: {ruleType}");
                    return null;

                default:
                    // Any other type returns null without an error here. The caller then reports
                    // it as a failed advanced rule.
                    return null;
            }
        }

        /// <summary>
        /// Returns null unless the current element is the short-circuit element, compared
        /// case-insensitively. Only the AllowShortCircuit flag is read.
        /// </summary>
        private ShortCircuitData? ReadShortCircuit(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, ShortCircuitKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new ShortCircuitData
            {
                AllowShortCircuit = reader.ReadOptionalAttribute(AllowShortCircuitKey, bool.Parse),
            };
        }

        /// <summary>
        /// Returns null unless the current element is the connect-style element. Otherwise it reads
        /// the Advanced flag, then fills the rule's existing Pad and Via settings from the matching
        /// children.
        /// </summary>
        private PowerPlaneConnectStyleData? ReadPowerPlaneConnectStyle(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, PowerPlaneConnectStyleKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var rule = new PowerPlaneConnectStyleData
            {
                Advanced = reader.ReadOptionalAttribute(AdvancedKey, bool.Parse),
            };

            reader.ReadChildElements(() =>
            {
                // The casts require rule.Pad and rule.Via to be PowerPlaneConnectStyleByTypeData
                // instances; otherwise they throw InvalidCastException. Pad is tried first, and a
                // true result means the child matched and was read, so Read then moves on to the
                // next sibling.
                if (ReadPowerPlaneConnectStyleByType(reader, PadKey, (PowerPlaneConnectStyleByTypeData)rule.Pad))
                {
                    reader.Read();
                }
                else if (ReadPowerPlaneConnectStyleByType(reader, ViaKey, (PowerPlaneConnectStyleByTypeData)rule.Via))
                {
                    reader.Read();
                }
                else
                {
                    // A child that is neither the Pad element nor the Via element is skipped
                    // whole.
                    reader.Skip();
                }
            });

            return rule;
        }
    }
}
