/*
 * Registers XML writers and readers for four testpoint rule types, so the serializer can turn each
 * rule's data object into XML and build it back. Each writer casts the rule data to its concrete
 * type and emits one Data element whose attributes hold the settings as text. Each reader creates
 * a fresh data object and walks the rule's child elements. It fills fields from the Data
 * attributes, hands ScopeParts to ReadScopePart and skips anything else. The assembly and
 * fabrication variants of each rule share the same attribute names and fallbacks, so their XML
 * differs only in the rule type it is registered under.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Schema;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Serialization {
    /// <summary>
    /// A xml serializer for constraint documents.
    /// </summary>
    public partial class ConstraintDocumentXmlSerializer {
        /// <summary>
        /// Pairs one writer and one reader with each of the four rule types, passing the RuleType
        /// as the key under which each delegate is registered.
        /// </summary>
        private void RegisterTestpointRules() {
            RegisterRuleWriter(RuleType.AssemblyTestPointUsage, (writer, data) => {
                // The cast throws InvalidCastException if data of another rule type is passed, so
                // this writer depends on being called only with AssemblyTestPointUsageData.
                var ruleData = (AssemblyTestPointUsageData)data;
                writer.WriteStartElement("Data");
                // Enum ToString writes the member name, so TestpointValidKind.Require becomes
                // Kind="Require", which the reader turns back with Enum.Parse; bool ToString
                // writes "True" or "False", which bool.Parse accepts in any letter case.
                writer.WriteAttributeString("Kind", ruleData.Kind.ToString());
                writer.WriteAttributeString("AllowMultiple", ruleData.AllowMultiple.ToString());
                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.AssemblyTestPointUsage, (reader) => {
                AssemblyTestPointUsageData ruleData = new AssemblyTestPointUsageData();
                // The callback runs once per child element, with the reader on that element; the
                // branch chosen by LocalName decides how far the reader moves before the next one.
                reader.ReadChildElements(delegate () {
                    if (reader.LocalName == "Data") {
                        // Require is the fallback passed for Kind; a supplied value goes to
                        // Enum.Parse, which is case-sensitive here and throws ArgumentException
                        // for a name that is not a TestpointValidKind member.
                        ruleData.Kind = reader.ReadOptionalAttribute(
                            "Kind", x => (TestpointValidKind)Enum.Parse(typeof(TestpointValidKind), x),
                            TestpointValidKind.Require);
                        // False is the fallback for AllowMultiple; a written "True" parses back to
                        // true, so the flag round-trips.
                        ruleData.AllowMultiple = reader.ReadOptionalAttribute("AllowMultiple", bool.Parse, false);
                        // Reading attributes leaves the reader on the Data element, and Read()
                        // steps past it; one step is enough because the writer emits Data with
                        // attributes only and no child content.
                        reader.Read();
                    } else if (reader.LocalName == "ScopeParts") {
                        // ReadScopePart fills the same data object, so the scope is restored next
                        // to the Data settings in whichever order the two elements appear.
                        ReadScopePart(reader, ruleData);
                    } else {
                        // Skip moves past the whole unrecognised element, descendants included, so
                        // unknown children are passed over rather than read as rule data.
                        reader.Skip();
                    }
                });
                // If no Data element was seen, each field keeps the value the new instance was
                // constructed with, which need not equal the fallbacks above; if Data appears
                // twice, the later one overwrites the earlier.
                return ruleData;
            });

            // Same shape as the assembly usage writer: one Data element carrying Kind and
            // AllowMultiple.
            RegisterRuleWriter(RuleType.FabricationTestPointUsage, (writer, data) => {
                var ruleData = (FabricationTestPointUsageData)data;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("Kind", ruleData.Kind.ToString());
                writer.WriteAttributeString("AllowMultiple", ruleData.AllowMultiple.ToString());
                writer.WriteEndElement();
            });

            // Reads the fabrication usage rule with the same branches and fallbacks as the
            // assembly usage reader, Require for Kind and false for AllowMultiple.
            RegisterRuleReader(RuleType.FabricationTestPointUsage, (reader) => {
                FabricationTestPointUsageData ruleData = new FabricationTestPointUsageData();
                reader.ReadChildElements(delegate () {
                    if (reader.LocalName == "Data") {
                        ruleData.Kind = reader.ReadOptionalAttribute(
                            "Kind", x => (TestpointValidKind)Enum.Parse(typeof(TestpointValidKind), x),
                            TestpointValidKind.Require);
                        ruleData.AllowMultiple = reader.ReadOptionalAttribute("AllowMultiple", bool.Parse, false);
                        reader.Read();
                    } else if (reader.LocalName == "ScopeParts") {
                        ReadScopePart(reader, ruleData);
                    } else {
                        reader.Skip();
                    }
                });
                return ruleData;
            });

            // Writes all nineteen settings as attributes of a single Data element, covering hole
            // and size limits, preferred values, grid placement, clearances, spacing and which
            // board sides are used.
            RegisterRuleWriter(RuleType.AssemblyTestpoint, (writer, data) => {
                var ruleData = (AssemblyTestpointData)data;
                writer.WriteStartElement("Data");
                // Lengths are written with ToInvariantAsIsString and read back with
                // LengthValue.Parse under InvariantCulture, so the written text has to stay
                // culture-independent for a document to load on a machine with another locale.
                writer.WriteAttributeString("MinHole", ruleData.MinHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MinSize", ruleData.MinSize.ToInvariantAsIsString());
                writer.WriteAttributeString("MaxHole", ruleData.MaxHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MaxSize", ruleData.MaxSize.ToInvariantAsIsString());
                writer.WriteAttributeString("PreferredHole", ruleData.PreferredHole.ToInvariantAsIsString());
                writer.WriteAttributeString("PreferredSize", ruleData.PreferredSize.ToInvariantAsIsString());
                writer.WriteAttributeString("UseGrid", ruleData.UseGrid.ToString());
                writer.WriteAttributeString("GridOriginX", ruleData.GridOriginX.ToInvariantAsIsString());
                writer.WriteAttributeString("GridOriginY", ruleData.GridOriginY.ToInvariantAsIsString());
                writer.WriteAttributeString("GridSize", ruleData.GridSize.ToInvariantAsIsString());
                writer.WriteAttributeString("GridTolerance", ruleData.GridTolerance.ToInvariantAsIsString());
                // UnderComponent, like UseGrid, UseTopSide and UseBottomSide, is a bool and is
                // written as "True" or "False" rather than through the length formatter.
                writer.WriteAttributeString("UnderComponent", ruleData.UnderComponent.ToString());
                writer.WriteAttributeString("ComponentBodyClearance", ruleData.ComponentBodyClearance.ToInvariantAsIsString());
                writer.WriteAttributeString("BoardEdgeClearance", ruleData.BoardEdgeClearance.ToInvariantAsIsString());
                writer.WriteAttributeString("DistanceToPadHole", ruleData.DistanceToPadHole.ToInvariantAsIsString());
                writer.WriteAttributeString("DistanceToViaHole", ruleData.DistanceToViaHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MinInterSpacing", ruleData.MinInterSpacing.ToInvariantAsIsString());
                writer.WriteAttributeString("UseTopSide", ruleData.UseTopSide.ToString());
                writer.WriteAttributeString("UseBottomSide", ruleData.UseBottomSide.ToString());
                writer.WriteEndElement();
            });

            // Attributes are fetched by name, so their order in the XML does not matter and the
            // reader does not depend on the order the writer used.
            RegisterRuleReader(RuleType.AssemblyTestpoint, (reader) => {
                // A new instance per call, so each rule read gets its own data object and nothing
                // is shared between rules.
                AssemblyTestpointData ruleData = new AssemblyTestpointData();
                reader.ReadChildElements(delegate () {
                    if (reader.LocalName == "Data") {
                        // Every length attribute gets default(LengthValue) as its fallback and the
                        // same invariant-culture parser, so all lengths share one text format.
                        ruleData.MinHole = reader.ReadOptionalAttribute("MinHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MinSize = reader.ReadOptionalAttribute("MinSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MaxHole = reader.ReadOptionalAttribute("MaxHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MaxSize = reader.ReadOptionalAttribute("MaxSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.PreferredHole = reader.ReadOptionalAttribute("PreferredHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.PreferredSize = reader.ReadOptionalAttribute("PreferredSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        // UseGrid falls back to false; the grid origin, size and tolerance read
                        // below are still filled in whatever UseGrid holds.
                        ruleData.UseGrid = reader.ReadOptionalAttribute("UseGrid", bool.Parse, false);
                        ruleData.GridOriginX = reader.ReadOptionalAttribute("GridOriginX",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridOriginY = reader.ReadOptionalAttribute("GridOriginY",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridSize = reader.ReadOptionalAttribute("GridSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridTolerance = reader.ReadOptionalAttribute("GridTolerance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        // UnderComponent falls back to false, like every other flag in this
                        // element.
                        ruleData.UnderComponent = reader.ReadOptionalAttribute("UnderComponent", bool.Parse, false);
                        ruleData.ComponentBodyClearance = reader.ReadOptionalAttribute("ComponentBodyClearance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.BoardEdgeClearance = reader.ReadOptionalAttribute("BoardEdgeClearance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.DistanceToPadHole = reader.ReadOptionalAttribute("DistanceToPadHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.DistanceToViaHole = reader.ReadOptionalAttribute("DistanceToViaHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MinInterSpacing = reader.ReadOptionalAttribute("MinInterSpacing",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        // Both side flags fall back to false, so reading a Data element through
                        // these fallbacks alone yields neither the top nor the bottom side
                        // enabled.
                        ruleData.UseTopSide = reader.ReadOptionalAttribute("UseTopSide", bool.Parse, false);
                        ruleData.UseBottomSide = reader.ReadOptionalAttribute("UseBottomSide", bool.Parse, false);
                        // As in the usage readers, one Read() moves past the attribute-only Data
                        // element to the next sibling.
                        reader.Read();
                    } else if (reader.LocalName == "ScopeParts") {
                        // Scope parsing is shared with every other rule kind here, so the
                        // ScopeParts format is not specific to testpoints.
                        ReadScopePart(reader, ruleData);
                    } else {
                        reader.Skip();
                    }
                });
                return ruleData;
            });

            // Writes the fabrication testpoint rule with the same attribute names and order as the
            // assembly testpoint writer; a field added to one of the two data types has to be
            // written here and read in its matching reader to survive a round trip.
            RegisterRuleWriter(RuleType.FabricationTestpoint, (writer, data) => {
                // As with the other writers, the cast fails for any object that is not
                // FabricationTestpointData.
                var ruleData = (FabricationTestpointData)data;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("MinHole", ruleData.MinHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MinSize", ruleData.MinSize.ToInvariantAsIsString());
                writer.WriteAttributeString("MaxHole", ruleData.MaxHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MaxSize", ruleData.MaxSize.ToInvariantAsIsString());
                writer.WriteAttributeString("PreferredHole", ruleData.PreferredHole.ToInvariantAsIsString());
                writer.WriteAttributeString("PreferredSize", ruleData.PreferredSize.ToInvariantAsIsString());
                writer.WriteAttributeString("UseGrid", ruleData.UseGrid.ToString());
                writer.WriteAttributeString("GridOriginX", ruleData.GridOriginX.ToInvariantAsIsString());
                writer.WriteAttributeString("GridOriginY", ruleData.GridOriginY.ToInvariantAsIsString());
                writer.WriteAttributeString("GridSize", ruleData.GridSize.ToInvariantAsIsString());
                writer.WriteAttributeString("GridTolerance", ruleData.GridTolerance.ToInvariantAsIsString());
                writer.WriteAttributeString("UnderComponent", ruleData.UnderComponent.ToString());
                writer.WriteAttributeString("ComponentBodyClearance", ruleData.ComponentBodyClearance.ToInvariantAsIsString());
                writer.WriteAttributeString("BoardEdgeClearance", ruleData.BoardEdgeClearance.ToInvariantAsIsString());
                writer.WriteAttributeString("DistanceToPadHole", ruleData.DistanceToPadHole.ToInvariantAsIsString());
                writer.WriteAttributeString("DistanceToViaHole", ruleData.DistanceToViaHole.ToInvariantAsIsString());
                writer.WriteAttributeString("MinInterSpacing", ruleData.MinInterSpacing.ToInvariantAsIsString());
                writer.WriteAttributeString("UseTopSide", ruleData.UseTopSide.ToString());
                writer.WriteAttributeString("UseBottomSide", ruleData.UseBottomSide.ToString());
                writer.WriteEndElement();
            });

            // Mirrors the assembly testpoint reader field for field, with the same parsers and the
            // same fallbacks.
            RegisterRuleReader(RuleType.FabricationTestpoint, (reader) => {
                FabricationTestpointData ruleData = new FabricationTestpointData();
                reader.ReadChildElements(delegate () {
                    if (reader.LocalName == "Data") {
                        // The length attributes parse exactly as in the assembly reader, so a
                        // document's lengths load identically under either rule type.
                        ruleData.MinHole = reader.ReadOptionalAttribute("MinHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MinSize = reader.ReadOptionalAttribute("MinSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MaxHole = reader.ReadOptionalAttribute("MaxHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MaxSize = reader.ReadOptionalAttribute("MaxSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.PreferredHole = reader.ReadOptionalAttribute("PreferredHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.PreferredSize = reader.ReadOptionalAttribute("PreferredSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        // Flags here use bool.Parse, which throws FormatException for text other
                        // than true or false in some letter case.
                        ruleData.UseGrid = reader.ReadOptionalAttribute("UseGrid", bool.Parse, false);
                        ruleData.GridOriginX = reader.ReadOptionalAttribute("GridOriginX",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridOriginY = reader.ReadOptionalAttribute("GridOriginY",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridSize = reader.ReadOptionalAttribute("GridSize",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.GridTolerance = reader.ReadOptionalAttribute("GridTolerance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.UnderComponent = reader.ReadOptionalAttribute("UnderComponent", bool.Parse, false);
                        ruleData.ComponentBodyClearance = reader.ReadOptionalAttribute("ComponentBodyClearance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.BoardEdgeClearance = reader.ReadOptionalAttribute("BoardEdgeClearance",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.DistanceToPadHole = reader.ReadOptionalAttribute("DistanceToPadHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.DistanceToViaHole = reader.ReadOptionalAttribute("DistanceToViaHole",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        ruleData.MinInterSpacing = reader.ReadOptionalAttribute("MinInterSpacing",
                            x => LengthValue.Parse(x, CultureInfo.InvariantCulture, null), default(LengthValue));
                        // Side flags fall back to false, matching the assembly reader.
                        ruleData.UseTopSide = reader.ReadOptionalAttribute("UseTopSide", bool.Parse, false);
                        ruleData.UseBottomSide = reader.ReadOptionalAttribute("UseBottomSide", bool.Parse, false);
                        // Steps past the attribute-only Data element, as in the other readers.
                        reader.Read();
                    } else if (reader.LocalName == "ScopeParts") {
                        // ScopeParts goes to the same ReadScopePart as the other three readers.
                        ReadScopePart(reader, ruleData);
                    } else {
                        reader.Skip();
                    }
                });
                // The returned object holds the Data settings together with whatever ReadScopePart
                // filled in.
                return ruleData;
            });
        }
    }
}
