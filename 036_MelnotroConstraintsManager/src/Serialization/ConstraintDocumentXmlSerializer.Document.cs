/*
 * Converts a constraints document to XML and back. Serialize writes five sections in a fixed order
 * under a ConstraintDocument root. Deserialize dispatches on each section's name, so section order
 * does not matter on read and unknown sections are skipped. Rule content is handed to per-kind
 * writers and readers that the constructor's Register calls store in two tables keyed by RuleType.
 * The shared code handles the Rule element's common attributes and its ScopeParts. Every read
 * callback must leave the reader just past the element it was given, either with Skip or with a
 * nested child read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;

namespace Melnotro.ConstraintsManager.Serialization
{
    /// <summary>
    /// The document part of the serializer: the scopes, custom scopes, scope groups, constraints
    /// and constraint sets of a document, each rule written by the writer registered for its kind
    /// (with its name, identity and priority on the Rule element and its scope parts after the
    /// kind's own content). A rule of a kind with no writer is not written; on reading, a Rule of a
    /// kind with no reader is skipped.
    /// </summary>
    public partial class ConstraintDocumentXmlSerializer
    {
        /// <summary>
        /// Filled through RegisterRuleWriter during construction. Each writer is called while the
        /// XmlWriter is inside the Rule element, after the common attributes and before ScopeParts,
        /// so it writes only its kind's content.
        /// </summary>
        private readonly Dictionary<RuleType, Action<XmlWriter, IRuleData>> ruleWriters = new Dictionary<RuleType, Action<XmlWriter, IRuleData>>();
        /// <summary>
        /// Each reader is called while the reader is still on the Rule element, after the common
        /// attributes have been taken. It must return the new rule and leave the reader past the
        /// Rule element, because ReadConstraint does not skip after calling it.
        /// </summary>
        private readonly Dictionary<RuleType, Func<XmlReader, IRuleData>> ruleReaders = new Dictionary<RuleType, Func<XmlReader, IRuleData>>();

        /// <summary>
        /// The Register calls run in this order. A later registration replaces an earlier one, so a
        /// kind registered by two of them keeps the last.
        /// </summary>
        public ConstraintDocumentXmlSerializer()
        {
            RegisterRoutingRules();
            RegisterTestpointRules();
            RegisterSignalIntegrityRules();
            RegisterMaskRules();
            RegisterPlacementRules();
        }

        /// <summary>
        /// A later registration for the same kind replaces the earlier one.
        /// </summary>
        private void RegisterRuleWriter(RuleType ruleType, Action<XmlWriter, IRuleData> writer) => ruleWriters[ruleType] = writer;

        private void RegisterRuleReader(RuleType ruleType, Func<XmlReader, IRuleData> reader) => ruleReaders[ruleType] = reader;

        public void Serialize(Stream stream, IConstraintDocument document)
        {
            // Indent only changes layout. Deserialize sets IgnoreWhitespace, so the indentation
            // does not come back as nodes.
            var settings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("ConstraintDocument");

                writer.WriteStartElement("Scopes");
                // Written from the flat list of all scopes. On read, each scope is added back one
                // at a time through AddAvailableScope.
                foreach (var scope in document.AllAvailableScopes)
                {
                    WriteScope(writer, "Scope", scope);
                }
                writer.WriteEndElement();

                writer.WriteStartElement("CustomScopes");
                foreach (var scope in document.CustomScopes)
                {
                    writer.WriteStartElement("CustomScope");
                    // The D format gives the hyphenated form, which Guid.Parse accepts on read.
                    writer.WriteAttributeString("Identity", scope.Identity.ToString("D", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Name", scope.Name ?? string.Empty);
                    writer.WriteAttributeString("Expression", scope.Expression ?? string.Empty);
                    // bool.ToString gives True or False, which bool.Parse accepts on read.
                    writer.WriteAttributeString("IsUserDefined", scope.IsUserDefined.ToString());
                    writer.WriteAttributeString("IsDefault", scope.IsDefault.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("ScopeGroups");
                foreach (var scopeGroup in document.AvailableScopeGroups)
                {
                    WriteScopeGroup(writer, scopeGroup);
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Constraints");
                foreach (var constraint in document.Constraints)
                {
                    // Constraints and constraint sets share WriteConstraint; only the element name
                    // differs here. The set-only attributes depend on the runtime type, not on
                    // this name.
                    WriteConstraint(writer, "Constraint", constraint);
                }
                writer.WriteEndElement();

                writer.WriteStartElement("ConstraintSets");
                foreach (var constraintSet in document.ConstraintSets)
                {
                    WriteConstraint(writer, "ConstraintSet", constraintSet);
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        public ConstraintDocument Deserialize(Stream stream)
        {
            var document = new ConstraintDocument();
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
            {
                reader.ReadChildElements(() =>
                {
                    switch (reader.LocalName)
                    {
                        case "Scopes":
                            reader.ReadChildElements(() => document.AddAvailableScope(ReadScope(reader)));
                            break;
                        case "CustomScopes":
                            reader.ReadChildElements(() =>
                            {
                                // A CustomScope without an Identity attribute gets a fresh Guid as
                                // its fallback, so reading the same file twice gives different
                                // identities. IsUserDefined falls back to true.
                                document.AddCustomScope(new ExpressionScopeData(
                                    reader.ReadOptionalAttribute("Identity", Guid.Parse, Guid.NewGuid()),
                                    reader.GetAttribute("Name"),
                                    reader.GetAttribute("Expression"),
                                    reader.ReadOptionalAttribute("IsUserDefined", bool.Parse, true),
                                    reader.ReadOptionalAttribute("IsDefault", bool.Parse)));
                                // Only attributes were read, so Skip moves past the element and
                                // the loop continues with the next sibling.
                                reader.Skip();
                            });
                            break;
                        case "ScopeGroups":
                            reader.ReadChildElements(() =>
                            {
                                document.AddAvailableScopeGroup(ReadScopeGroup(reader));
                                // ReadScopeGroup takes only attributes, so the element still has
                                // to be skipped here.
                                reader.Skip();
                            });
                            break;
                        case "Constraints":
                            // ReadConstraint walks the constraint's own children, which leaves the
                            // reader past it without a Skip.
                            reader.ReadChildElements(() => document.AddConstraint(ReadConstraint(reader, false)));
                            break;
                        case "ConstraintSets":
                            // The cast relies on ReadConstraint returning a ConstraintSetData
                            // whenever isSet is true.
                            reader.ReadChildElements(() => document.AddConstraintSet((IConstraintSetData)ReadConstraint(reader, true)));
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                });
            }

            return document;
        }

        private void WriteConstraint(XmlWriter writer, string elementName, IConstraintData constraint)
        {
            writer.WriteStartElement(elementName);
            // A constraint that is not a set gets none of these attributes, even when it is
            // written inside the ConstraintSets section.
            if (constraint is IConstraintSetData constraintSet)
            {
                writer.WriteAttributeString("Name", constraintSet.Name ?? string.Empty);
                writer.WriteAttributeString("IntroducedBy", constraintSet.IntroducedBy ?? string.Empty);
                writer.WriteAttributeString("Description", constraintSet.Description ?? string.Empty);
                // The round-trip format keeps the DateTimeKind, and ReadConstraint restores it
                // with DateTimeStyles.RoundtripKind.
                writer.WriteAttributeString("Date", constraintSet.Date.ToString("o", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Used", constraintSet.Used.ToString());
            }

            // A null scope group writes nothing, and ReadConstraint then leaves its scope group
            // null, so null survives the round trip.
            WriteScopeGroup(writer, constraint.ScopeGroup);
            foreach (var rule in constraint.Rules)
            {
                if (!ruleWriters.TryGetValue(rule.RuleType, out var ruleWriter))
                {
                    continue;
                }

                // The common attributes go first because XmlWriter needs an element's attributes
                // before any of its child content.
                writer.WriteStartElement("Rule");
                writer.WriteAttributeString("Type", rule.RuleType.ToString());
                writer.WriteAttributeString("Name", rule.Name ?? string.Empty);
                writer.WriteAttributeString("Identity", rule.Identity.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Priority", rule.InternalPriority.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsDefault", rule.IsDefault.ToString());
                ruleWriter(writer, rule);
                // ScopeParts is written after the kind's content, so a rule reader meets it last.
                WriteScopeParts(writer, rule);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private IConstraintData ReadConstraint(XmlReader reader, bool isSet)
        {
            // Attributes are read before ReadChildElements moves into the children, because they
            // are no longer at hand afterwards. For a plain constraint they are read and then
            // dropped.
            var name = reader.GetAttribute("Name");
            var introducedBy = reader.GetAttribute("IntroducedBy");
            var description = reader.GetAttribute("Description");
            var date = reader.ReadOptionalAttribute("Date", x => DateTime.Parse(x, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
            var used = reader.ReadOptionalAttribute("Used", bool.Parse);
            IScopeGroupData scopeGroup = null;
            var rules = new List<IRuleData>();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "ScopeGroup")
                {
                    scopeGroup = ReadScopeGroup(reader);
                    reader.Skip();
                    return;
                }

                if (reader.LocalName == "Rule")
                {
                    // Type must be present and must name a RuleType. Enum.Parse throws on a null
                    // or unknown name, which ends the whole read. A known kind with no reader, by
                    // contrast, is only skipped.
                    var ruleType = (RuleType)Enum.Parse(typeof(RuleType), reader.GetAttribute("Type"));
                    if (!ruleReaders.TryGetValue(ruleType, out var ruleReader))
                    {
                        reader.Skip();
                        return;
                    }

                    // The common attributes are taken before ruleReader runs, because the reader
                    // moves off the Rule element while it reads.
                    var ruleName = reader.GetAttribute("Name");
                    var identity = reader.ReadOptionalAttribute("Identity", Guid.Parse, Guid.NewGuid());
                    var priority = reader.ReadOptionalAttribute("Priority", x => uint.Parse(x, CultureInfo.InvariantCulture));
                    var isDefault = reader.ReadOptionalAttribute("IsDefault", bool.Parse);
                    var rule = ruleReader(reader);
                    // These attribute values overwrite whatever the kind reader set on the new
                    // rule.
                    rule.Name = ruleName;
                    rule.Identity = identity;
                    rule.InternalPriority = priority;
                    rule.IsDefault = isDefault;
                    rules.Add(rule);
                    return;
                }

                // Children other than ScopeGroup and Rule are skipped whole.
                reader.Skip();
            });

            // A plain constraint ignores the set attributes read above.
            if (!isSet)
            {
                return new ConstraintData(scopeGroup, rules);
            }

            return new ConstraintSetData(scopeGroup, rules)
            {
                Name = name,
                IntroducedBy = introducedBy,
                Description = description,
                Date = date,
                Used = used
            };
        }

        /// <summary>
        /// Writes an empty element that carries only attributes. ReadScopeGroup reads it the same
        /// way and leaves the Skip to its caller.
        /// </summary>
        private static void WriteScopeGroup(XmlWriter writer, IScopeGroupData scopeGroup)
        {
            if (scopeGroup == null)
            {
                return;
            }

            writer.WriteStartElement("ScopeGroup");
            writer.WriteAttributeString("Name", scopeGroup.Name ?? string.Empty);
            writer.WriteAttributeString("GroupType", scopeGroup.GroupType.ToString());
            writer.WriteAttributeString("IsClass", scopeGroup.IsClass.ToString());
            writer.WriteAttributeString("IsSet", scopeGroup.IsSet.ToString());
            writer.WriteAttributeString("IsDefault", scopeGroup.IsDefault.ToString());
            writer.WriteAttributeString("IsPredefined", scopeGroup.IsPredefined.ToString());
            writer.WriteEndElement();
        }

        private static ScopeGroupData ReadScopeGroup(XmlReader reader)
        {
            // GroupType is required, since Enum.Parse throws without it; the flags are optional.
            // IsDefault is set through the initializer because the constructor takes no such
            // value.
            return new ScopeGroupData(
                reader.GetAttribute("Name"),
                (ScopeGroupType)Enum.Parse(typeof(ScopeGroupType), reader.GetAttribute("GroupType")),
                reader.ReadOptionalAttribute("IsClass", bool.Parse),
                reader.ReadOptionalAttribute("IsSet", bool.Parse),
                reader.ReadOptionalAttribute("IsPredefined", bool.Parse))
            {
                IsDefault = reader.ReadOptionalAttribute("IsDefault", bool.Parse)
            };
        }

        private static void WriteScope(XmlWriter writer, string elementName, IScopeData scope)
        {
            writer.WriteStartElement(elementName);
            // A null Identity is written as an empty string. On read, ReadScope maps an empty
            // Identity to the constructor without one.
            writer.WriteAttributeString("Identity", scope.Identity ?? string.Empty);
            writer.WriteAttributeString("Name", scope.Name ?? string.Empty);
            writer.WriteAttributeString("Type", scope.Type.ToString());
            writer.WriteAttributeString("IsPredefined", scope.IsPredefined.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads one scope element, leaving the reader after it.
        /// </summary>
        private static ScopeData ReadScope(XmlReader reader)
        {
            var identity = reader.GetAttribute("Identity");
            var name = reader.GetAttribute("Name");
            var type = (ScopeType)Enum.Parse(typeof(ScopeType), reader.GetAttribute("Type"));
            var isPredefined = reader.ReadOptionalAttribute("IsPredefined", bool.Parse);
            // All attributes are read before Skip moves the reader past the scope element.
            reader.Skip();
            // A missing or empty Identity picks the three-argument constructor. Any other value is
            // passed on as the identity.
            return string.IsNullOrEmpty(identity)
                ? new ScopeData(name, type, isPredefined)
                : new ScopeData(identity, name, type, isPredefined);
        }

        private static void WriteScopeParts(XmlWriter writer, IRuleData rule)
        {
            // The ScopeParts element is always written, and is empty when the rule has no parts.
            writer.WriteStartElement("ScopeParts");
            foreach (var scopePart in rule.ScopeParts)
            {
                writer.WriteStartElement("ScopePart");
                writer.WriteAttributeString("Type", scopePart.Key.ToString());
                // Null entries are dropped, so a part whose list holds nulls reads back shorter.
                foreach (var scope in scopePart.Value.Where(s => s != null))
                {
                    WriteScope(writer, "Scope", scope);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the ScopeParts element of a rule into the rule: each part with its scopes.
        /// </summary>
        private static void ReadScopePart(XmlReader reader, IRuleData ruleData)
        {
            // Expects the reader on the ScopeParts element. Children other than ScopePart are
            // skipped.
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName != "ScopePart")
                {
                    reader.Skip();
                    return;
                }

                var scopeType = (ScopeType)Enum.Parse(typeof(ScopeType), reader.GetAttribute("Type"));
                // Checking first means a part that the kind reader already added, or one repeated
                // in the file, is not added twice.
                if (!ruleData.ContainsScopePart(scopeType))
                {
                    ruleData.AddScopePart(scopeType);
                }

                // Every child of a ScopePart is read as a scope, whatever its element name.
                reader.ReadChildElements(() =>
                {
                    var scope = ReadScope(reader);
                    // A scope that ContainsScopeData reports as already present in this part is
                    // dropped.
                    if (!ruleData.ContainsScopeData(scopeType, scope))
                    {
                        ruleData.AddScopeData(scopeType, scope);
                    }
                });
            });
        }
    }
}
