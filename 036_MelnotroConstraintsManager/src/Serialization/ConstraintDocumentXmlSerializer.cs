/*
 * Registers a matched pair of delegates for each of two mask rule types and five placement rule
 * types. The writer turns a rule's settings into one empty Data element whose attributes hold
 * every field. The reader rebuilds a fresh rule object from that element. Each writer casts the
 * incoming rule to its concrete data class and writes lengths with ToInvariantAsIsString, booleans
 * with invariant-culture ToString and enums by member name. Each reader walks the rule's child
 * elements, parses Data attributes by name with a per-attribute fallback, passes ScopeParts to
 * ReadScopePart on the same object and skips anything else.
 */
using System;
using System.Globalization;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Serialization;

public partial class ConstraintDocumentXmlSerializer
{
    /// <summary>
    /// Adds the paste mask and solder mask pairs. Each RegisterRuleWriter call is matched by a
    /// RegisterRuleReader call under the same RuleType key, so what one writes the other can read.
    /// </summary>
    private void RegisterMaskRules()
    {
        // The writer delegate adds only the Data element. Any enclosing element for the rule is
        // not written here.
        RegisterRuleWriter(
            RuleType.PasteMaskExpansion,
            (writer, rule) =>
            {
                // The hard cast throws InvalidCastException if a rule handed to this writer is not
                // a PasteMaskExpansionData. The RuleType key and the data class must therefore
                // stay in step.
                var data = (PasteMaskExpansionData) rule;
                // Data carries attributes only and no child content. The reader relies on this
                // when it calls Read straight after taking the attributes.
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("Expansion", data.Expansion.ToInvariantAsIsString());
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.PasteMaskExpansion, reader =>
        {
            // A new object per call keeps values from leaking between rules. A field whose Data
            // element is missing entirely keeps the constructor's value.
            var ruleData = new PasteMaskExpansionData();

            // The callback checks the current child by LocalName, and every branch moves the
            // reader past it. Data uses Read, ScopeParts uses ReadScopePart, and anything else
            // uses Skip.
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    // LengthValue.Parse with the invariant culture pairs with the invariant
                    // writer, so the decimal separator does not depend on the machine's culture.
                    // default is the fallback passed for this attribute.
                    ruleData.Expansion = reader.ReadOptionalAttribute<LengthValue>("Expansion",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    // Attributes are taken while the reader sits on the Data start tag. Read then
                    // steps past the empty element so the same node is not handled again.
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    // Scope information is read into the same ruleData object, so scope and
                    // settings end up on one rule.
                    ReadScopePart(reader, ruleData);
                    return;
                }

                // Unrecognised children are skipped together with any content they have, so extra
                // elements do not stop the rule from loading.
                reader.Skip();
            });

            return ruleData;
        });

        RegisterRuleWriter(
            RuleType.SolderMaskExpansion,
            (writer, rule) =>
            {
                // Top and Bottom are both written even when TopAndBottomLinked is true. The link
                // is stored as its own flag, and neither length is derived from the other here.
                var data = (SolderMaskExpansionData) rule;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("Top", data.Top.ToInvariantAsIsString());
                writer.WriteAttributeString("Bottom", data.Bottom.ToInvariantAsIsString());
                // bool.ToString gives "True" or "False", which bool.Parse in the reader accepts. A
                // true FromHoleEdge is written as FromHoleEdge="True" and reads back as true.
                writer.WriteAttributeString("FromHoleEdge",
                    data.FromHoleEdge.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("TopAndBottomLinked",
                    data.TopAndBottomLinked.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("TentingTop",
                    data.TentingTop.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("TentingBottom",
                    data.TentingBottom.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.SolderMaskExpansion, reader =>
        {
            var ruleData = new SolderMaskExpansionData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    ruleData.Top = reader.ReadOptionalAttribute<LengthValue>("Top",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Bottom = reader.ReadOptionalAttribute<LengthValue>("Bottom",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    // bool.Parse accepts true or false in any letter case and throws
                    // FormatException on other text. false is the fallback passed for all four
                    // flags.
                    ruleData.FromHoleEdge = reader.ReadOptionalAttribute<bool>("FromHoleEdge",
                        bool.Parse, false);
                    ruleData.TopAndBottomLinked = reader.ReadOptionalAttribute<bool>("TopAndBottomLinked",
                        bool.Parse, false);
                    ruleData.TentingTop = reader.ReadOptionalAttribute<bool>("TentingTop",
                        bool.Parse, false);
                    ruleData.TentingBottom = reader.ReadOptionalAttribute<bool>("TentingBottom",
                        bool.Parse, false);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            return ruleData;
        });
    }
    
    /// <summary>
    /// Adds the pairs for the five placement rule types, using the same layout of one Data element
    /// plus optional ScopeParts as the mask rules.
    /// </summary>
    private void RegisterPlacementRules()
    {
        RegisterRuleWriter(
            RuleType.ComponentClearance,
            (writer, rule) =>
            {
                var data = (ComponentClearanceData) rule;
                writer.WriteStartElement("Data");
                // Both clearances are stored as lengths. The three switches that follow are stored
                // as invariant booleans.
                writer.WriteAttributeString("Horizontal", data.Horizontal.ToInvariantAsIsString());
                writer.WriteAttributeString("Vertical", data.Vertical.ToInvariantAsIsString());
                writer.WriteAttributeString("ShowActual", data.ShowActual.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString
                (
                    "DontCheckWithout3DBody",
                    data.DontCheckWithout3DBody.ToString(CultureInfo.InvariantCulture)
                );
                writer.WriteAttributeString
                (
                    "CheckByBoundary",
                    data.CheckByBoundary.ToString(CultureInfo.InvariantCulture)
                );
                // Enum ToString writes the member name, for example Infinity, and Enum.Parse in
                // the reader maps it back. Renaming a member would make files written with the old
                // name fail to parse.
                writer.WriteAttributeString("VerticalMode", data.VerticalMode.ToString());
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.ComponentClearance, reader =>
        {
            var ruleData = new ComponentClearanceData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    ruleData.Horizontal = reader.ReadOptionalAttribute<LengthValue>("Horizontal",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Vertical = reader.ReadOptionalAttribute<LengthValue>("Vertical",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.ShowActual = reader.ReadOptionalAttribute<bool>("ShowActual",
                        bool.Parse, false);
                    ruleData.DontCheckWithout3DBody = reader.ReadOptionalAttribute<bool>("DontCheckWithout3DBody",
                        bool.Parse, false);
                    ruleData.CheckByBoundary = reader.ReadOptionalAttribute<bool>("CheckByBoundary",
                        bool.Parse, false);
                    // Enum.Parse with this overload is case-sensitive, accepts a numeric string as
                    // well as a name, and throws ArgumentException on a name that is not a member.
                    // Infinity is the fallback passed for VerticalMode.
                    ruleData.VerticalMode = reader.ReadOptionalAttribute<VerticalClearanceMode>(
                        "VerticalMode",
                        x => (VerticalClearanceMode) Enum.Parse(typeof(VerticalClearanceMode), x),
                        VerticalClearanceMode.Infinity);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            return ruleData;
        });

        RegisterRuleWriter(
            RuleType.ElectricalGridAndLayerPairs,
            (writer, rule) =>
            {
                // Rules under the ElectricalGridAndLayerPairs key are cast to PermittedLayersData.
                // The reader below creates the same class, so both sides must change together.
                var data = (PermittedLayersData) rule;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("UseTopLayer",
                    data.UseTopLayer.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("UseBottomLayer",
                    data.UseBottomLayer.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.ElectricalGridAndLayerPairs, reader =>
        {
            var ruleData = new PermittedLayersData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    // Both layer flags use false as the fallback passed to ReadOptionalAttribute.
                    ruleData.UseTopLayer = reader.ReadOptionalAttribute<bool>("UseTopLayer",
                        bool.Parse, false);
                    ruleData.UseBottomLayer = reader.ReadOptionalAttribute<bool>("UseBottomLayer",
                        bool.Parse, false);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            return ruleData;
        });

        RegisterRuleWriter(
            RuleType.Height,
            (writer, rule) =>
            {
                // Minimum, Preferred and Maximum are written independently. Nothing here checks
                // their order, so the reader restores whatever values were stored.
                var data = (HeightData) rule;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("Minimum", data.Minimum.ToInvariantAsIsString());
                writer.WriteAttributeString("Preferred", data.Preferred.ToInvariantAsIsString());
                writer.WriteAttributeString("Maximum", data.Maximum.ToInvariantAsIsString());
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.Height, reader =>
        {
            var ruleData = new HeightData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    ruleData.Minimum = reader.ReadOptionalAttribute<LengthValue>("Minimum",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Preferred = reader.ReadOptionalAttribute<LengthValue>("Preferred",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Maximum = reader.ReadOptionalAttribute<LengthValue>("Maximum",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            return ruleData;
        });

        RegisterRuleWriter(
            RuleType.RoomDefinition,
            (writer, rule) =>
            {
                // The two lock flags, the four coordinate lengths and the Placement and Style
                // enums all go into the single Data element.
                var data = (RoomDefinitionData) rule;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("RoomLocked", data.RoomLocked.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ComponentLocked", data.ComponentLocked.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("X1", data.X1.ToInvariantAsIsString());
                writer.WriteAttributeString("X2", data.X2.ToInvariantAsIsString());
                writer.WriteAttributeString("Y1", data.Y1.ToInvariantAsIsString());
                writer.WriteAttributeString("Y2", data.Y2.ToInvariantAsIsString());
                writer.WriteAttributeString("Placement", data.Placement.ToString());
                writer.WriteAttributeString("Style", data.Style.ToString());
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.RoomDefinition, reader =>
        {
            var ruleData = new RoomDefinitionData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    ruleData.RoomLocked = reader.ReadOptionalAttribute<bool>("RoomLocked",
                        bool.Parse, false);
                    ruleData.ComponentLocked = reader.ReadOptionalAttribute<bool>("ComponentLocked",
                        bool.Parse, false);
                    ruleData.X1 = reader.ReadOptionalAttribute<LengthValue>("X1",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.X2 = reader.ReadOptionalAttribute<LengthValue>("X2",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Y1 = reader.ReadOptionalAttribute<LengthValue>("Y1",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    ruleData.Y2 = reader.ReadOptionalAttribute<LengthValue>("Y2",
                        x => LengthValue.Parse(x, CultureInfo.InvariantCulture), default);
                    // Placement falls back to Top and Style to Inside as the values passed to
                    // ReadOptionalAttribute. Both are parsed with Enum.Parse, so an unknown name
                    // throws ArgumentException.
                    ruleData.Placement = reader.ReadOptionalAttribute<RoomPlacementType>("Placement",
                        x => (RoomPlacementType) Enum.Parse(typeof(RoomPlacementType), x),
                        RoomPlacementType.Top);
                    ruleData.Style = reader.ReadOptionalAttribute<ConfinementStyle>("Style",
                        x => (ConfinementStyle) Enum.Parse(typeof(ConfinementStyle), x),
                        ConfinementStyle.Inside);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            return ruleData;
        });

        RegisterRuleWriter(
            RuleType.ComponentOrientation,
            (writer, rule) =>
            {
                // The data class is ComponentOrientationsData while the key is
                // ComponentOrientation. This cast and the reader's new instance must name the same
                // class.
                var data = (ComponentOrientationsData) rule;
                writer.WriteStartElement("Data");
                writer.WriteAttributeString("Orientation", data.Orientation.ToString());
                writer.WriteEndElement();
            });
        RegisterRuleReader(RuleType.ComponentOrientation, reader =>
        {
            var ruleData = new ComponentOrientationsData();

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Data")
                {
                    // Orientation is written and read by enum member name, and RotationNone is the
                    // fallback passed for it.
                    ruleData.Orientation = reader.ReadOptionalAttribute<ComponentOrientationKind>(
                        "Orientation",
                        x => (ComponentOrientationKind) Enum.Parse(typeof(ComponentOrientationKind), x), 
                        ComponentOrientationKind.RotationNone);
                    reader.Read();
                    return;
                }

                if (reader.LocalName == "ScopeParts")
                {
                    ReadScopePart(reader, ruleData);
                    return;
                }

                reader.Skip();
            });

            // The returned object carries both the Orientation from Data and any scope applied by
            // ReadScopePart during the loop.
            return ruleData;
        });
    }
}
