/*
 * Registers, for each signal-integrity rule type, a writer delegate and a reader delegate that
 * move that rule's parameters to and from XML. Each writer casts the generic rule data to its
 * concrete type and emits a single "Data" element whose attributes hold the parameters. Each
 * reader creates a fresh data object and walks the rule element's children. It takes parameters
 * from "Data" attributes, hands "ScopeParts" to ReadScopePart and skips anything else. Numeric
 * values are parsed with the invariant culture, and a missing attribute falls back to the type's
 * default value rather than failing.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Dimensional;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;
using System;

namespace Melnotro.ConstraintsManager.Serialization
{
    public partial class ConstraintDocumentXmlSerializer
    {
        /// <summary>
        /// Pairs each RuleType with one writer and one reader through RegisterRuleWriter and
        /// RegisterRuleReader. A rule that needs a new parameter must change both delegates
        /// together, using the same attribute name, or saved documents will not read back the
        /// value.
        /// </summary>
        private void RegisterSignalIntegrityRules()
        {
            // The cast throws InvalidCastException if the data passed for SignalStimulus is not a
            // SignalStimulusData, so the caller must match the data object to the rule type it was
            // registered under.
            RegisterRuleWriter(RuleType.SignalStimulus, (writer, data) =>
            {
                SignalStimulusData signalStimulusData = (SignalStimulusData)data;
                writer.WriteStartElement("Data");

                // Enum ToString yields the member name for defined values, which is the form
                // Enum.Parse in the reader expects; renaming an enum member would make older
                // documents fail to parse that attribute.
                writer.WriteAttributeString("Kind", signalStimulusData.Kind.ToString());

                writer.WriteAttributeString("StartLevel", signalStimulusData.StartLevel.ToString());

                // The three times are written with ToInvariantAsIsString, and the reader parses
                // them back with TimeValue.Parse under the invariant culture, so both sides must
                // keep agreeing on that text form.
                writer.WriteAttributeString("StartTime", signalStimulusData.StartTime.ToInvariantAsIsString());

                writer.WriteAttributeString("StopTime", signalStimulusData.StopTime.ToInvariantAsIsString());

                writer.WriteAttributeString("PeriodTime", signalStimulusData.PeriodTime.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.SignalStimulus, (reader) =>
            {
                SignalStimulusData ruleData = new SignalStimulusData();

                // The callback inspects reader.LocalName for each child it is handed, so children
                // may come in any order; Data and ScopeParts each fill their own part of ruleData.
                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // An absent Kind becomes ConstantLevel and an absent StartLevel becomes
                        // LowLevel. Enum.Parse is case-sensitive by default and throws
                        // ArgumentException for a name that matches no member.
                        ruleData.Kind = reader.ReadOptionalAttribute("Kind", (x) => { return (StimulusKind)Enum.Parse(typeof(StimulusKind), x); }, StimulusKind.ConstantLevel);

                        ruleData.StartLevel = reader.ReadOptionalAttribute("StartLevel", (x) => { return (SignalLevelKind)Enum.Parse(typeof(SignalLevelKind), x); }, SignalLevelKind.LowLevel);

                        // Each time is parsed as a general TimeValue, then converted through
                        // DimValue into the TimeNanosecondValue property. An absent attribute
                        // supplies default(TimeValue), which goes through the same conversion.
                        ruleData.StartTime = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("StartTime", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));

                        ruleData.StopTime = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("StopTime", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));

                        ruleData.PeriodTime = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("PeriodTime", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));

                        // Data carries only attributes, because the writer emits nothing between
                        // its start and end. A single Read therefore steps past it, while the
                        // other branches consume their element through ReadScopePart or Skip.
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        // ReadScopePart receives the rule data being built and fills its scope
                        // from this element. Its result does not depend on whether Data came
                        // before or after it.
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        // Unknown children are skipped together with their content, so extra
                        // elements from other writers do not stop the rule from loading.
                        reader.Skip();
                    }
                });

                // If no Data element was present, ruleData still returns with whatever values its
                // constructor set. No parameter is required for the rule to be read.
                return ruleData;
            });

            // OvershootFalling, OvershootRising, UndershootFalling and UndershootRising share one
            // layout: a single voltage attribute named Maximum on the Data element.
            RegisterRuleWriter(RuleType.OvershootFalling, (writer, data) =>
            {
                OvershootFallingData d = (OvershootFallingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.OvershootFalling, (reader) =>
            {
                OvershootFallingData ruleData = new OvershootFallingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Maximum is parsed as an ElectricVoltageValue with the invariant culture,
                        // so "1.5" parses as one and a half even where the local decimal separator
                        // is a comma. An absent attribute gives default(ElectricVoltageValue).
                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        // Steps past the attribute-only Data element, as in the stimulus reader.
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // Same layout as OvershootFalling, but the cast targets OvershootRisingData, so the
            // two directions keep separate data types.
            RegisterRuleWriter(RuleType.OvershootRising, (writer, data) =>
            {
                OvershootRisingData d = (OvershootRisingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.OvershootRising, (reader) =>
            {
                OvershootRisingData ruleData = new OvershootRisingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // The voltage is read exactly as for the falling overshoot rule, and a
                        // missing Maximum gives the default voltage.
                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // UndershootFalling also stores its bound under the attribute name Maximum, the same
            // name the overshoot rules use.
            RegisterRuleWriter(RuleType.UndershootFalling, (writer, data) =>
            {
                UndershootFallingData d = (UndershootFallingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.UndershootFalling, (reader) =>
            {
                UndershootFallingData ruleData = new UndershootFallingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // The undershoot bound is parsed as a voltage with the invariant culture,
                        // matching the writer's ToInvariantAsIsString output.
                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // Rising undershoot writer, matching the layout of the other three single-voltage
            // rules above.
            RegisterRuleWriter(RuleType.UndershootRising, (writer, data) =>
            {
                UndershootRisingData d = (UndershootRisingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.UndershootRising, (reader) =>
            {
                UndershootRisingData ruleData = new UndershootRisingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Missing Maximum falls back to default(ElectricVoltageValue); the reader
                        // does not check the value's sign or range.
                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // ImpedanceProfile is the only rule in this group with two bounds. Both are written as
            // ElectricResistanceValue attributes on the same Data element.
            RegisterRuleWriter(RuleType.ImpedanceProfile, (writer, data) =>
            {
                MaxMinImpedanceData d = (MaxMinImpedanceData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Minimum", d.Minimum.ToInvariantAsIsString());

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.ImpedanceProfile, (reader) =>
            {
                MaxMinImpedanceData ruleData = new MaxMinImpedanceData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Minimum and Maximum are read by name, so their order in the XML does not
                        // matter. Neither this reader nor the writer compares the two, so a stored
                        // Minimum above Maximum loads unchanged.
                        ruleData.Minimum = reader.ReadOptionalAttribute("Minimum", (x) => { return ElectricResistanceValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricResistanceValue));

                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricResistanceValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricResistanceValue));

                        // Steps past Data once both resistance attributes are taken from the
                        // current element. Attributes must be read before this call, because
                        // afterward the reader sits on the next node.
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // SignalTopValue stores a lower bound, so its attribute is Minimum, unlike the Maximum
            // used by most rules here.
            RegisterRuleWriter(RuleType.SignalTopValue, (writer, data) =>
            {
                SignalTopValueData d = (SignalTopValueData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Minimum", d.Minimum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.SignalTopValue, (reader) =>
            {
                SignalTopValueData ruleData = new SignalTopValueData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // An absent Minimum becomes default(ElectricVoltageValue), parsed the same
                        // way as the other voltages.
                        ruleData.Minimum = reader.ReadOptionalAttribute("Minimum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // SignalBaseValue stores an upper voltage bound under Maximum.
            RegisterRuleWriter(RuleType.SignalBaseValue, (writer, data) =>
            {
                SignalBaseValueData d = (SignalBaseValueData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.SignalBaseValue, (reader) =>
            {
                SignalBaseValueData ruleData = new SignalBaseValueData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // The voltage is parsed with the invariant culture; a missing attribute
                        // yields the default voltage.
                        ruleData.Maximum = reader.ReadOptionalAttribute("Maximum", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // FlightTimeRising stores a time bound, and its Maximum is written in the same text
            // form as the stimulus times.
            RegisterRuleWriter(RuleType.FlightTimeRising, (writer, data) =>
            {
                FlightTimeRisingData d = (FlightTimeRisingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.FlightTimeRising, (reader) =>
            {
                FlightTimeRisingData ruleData = new FlightTimeRisingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Maximum is parsed as a TimeValue and converted through DimValue into
                        // TimeNanosecondValue, as the stimulus reader does for its three times.
                        ruleData.Maximum = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("Maximum", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // Falling flight time has the same layout as the rising one but casts to
            // FlightTimeFallingData.
            RegisterRuleWriter(RuleType.FlightTimeFalling, (writer, data) =>
            {
                FlightTimeFallingData d = (FlightTimeFallingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.FlightTimeFalling, (reader) =>
            {
                FlightTimeFallingData ruleData = new FlightTimeFallingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Same parse-then-convert path as the rising flight time, with
                        // default(TimeValue) used when the attribute is absent.
                        ruleData.Maximum = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("Maximum", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // SlopeRising stores its Maximum as a time value, written with ToInvariantAsIsString
            // like the other times.
            RegisterRuleWriter(RuleType.SlopeRising, (writer, data) =>
            {
                SlopeRisingData d = (SlopeRisingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.SlopeRising, (reader) =>
            {
                SlopeRisingData ruleData = new SlopeRisingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // The slope bound is read as a time, so the text must be something
                        // TimeValue.Parse accepts. It is then converted through DimValue into
                        // TimeNanosecondValue.
                        ruleData.Maximum = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("Maximum", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // Falling slope writer, identical in shape to SlopeRising apart from the cast to
            // SlopeFallingData.
            RegisterRuleWriter(RuleType.SlopeFalling, (writer, data) =>
            {
                SlopeFallingData d = (SlopeFallingData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Maximum", d.Maximum.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.SlopeFalling, (reader) =>
            {
                SlopeFallingData ruleData = new SlopeFallingData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // Parsed through the same TimeValue path as SlopeRising; a missing
                        // attribute becomes the converted default time.
                        ruleData.Maximum = (TimeNanosecondValue)(DimValue)reader.ReadOptionalAttribute("Maximum", (x) => { return TimeValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(TimeValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                return ruleData;
            });

            // Supply stores a nominal Voltage rather than a bound, written as one attribute on
            // Data.
            RegisterRuleWriter(RuleType.Supply, (writer, data) =>
            {
                SupplyNetsData d = (SupplyNetsData)data;
                writer.WriteStartElement("Data");

                writer.WriteAttributeString("Voltage", d.Voltage.ToInvariantAsIsString());

                writer.WriteEndElement();
            });

            RegisterRuleReader(RuleType.Supply, (reader) =>
            {
                SupplyNetsData ruleData = new SupplyNetsData();

                reader.ReadChildElements( () =>
                {
                    if (reader.LocalName == "Data")
                    {
                        // An absent Voltage attribute gives default(ElectricVoltageValue). Values
                        // are parsed with the invariant culture so the text reads the same on any
                        // machine locale.
                        ruleData.Voltage = reader.ReadOptionalAttribute("Voltage", (x) => { return ElectricVoltageValue.Parse(x, System.Globalization.CultureInfo.InvariantCulture); }, default(ElectricVoltageValue));
                        reader.Read();
                    }

                    else if (reader.LocalName == "ScopeParts")
                    {
                        ReadScopePart(reader, ruleData);
                    }

                    else
                    {
                        reader.Skip();
                    }
                });

                // The returned object is handed back through the registered reader. Scope parts
                // gathered by ReadScopePart are already stored on it.
                return ruleData;
            });
        }
    }
}
