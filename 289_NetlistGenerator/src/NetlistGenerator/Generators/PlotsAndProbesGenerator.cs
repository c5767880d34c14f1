/*
 * Writes plot, measurement and probe directives as text blocks. Generate resets two counters, then
 * GeneratePlots walks outputExpressions. For each distinct plot it writes a .PLOT line, then a
 * .MEAS line per measurement, followed by any .HISTMEAS, .PLOTMEAS and .SENSMEAS lines for that
 * measurement. If nothing would be plotted at all, it writes a single default plot of
 * firstNetVariable. GenerateProbes then writes one .PROBE line per distinct probe. waveId and
 * measId are shared between GeneratePlots and GetMeasurementString: the former numbers the plot
 * and the latter numbers the measurement, and the lines that follow reuse those numbers to refer
 * back. GetParametersString, GetCommonParametersString and GetColorString build the
 * =PLOT/=AXIS/=NAME/=UNITS/=RGB suffix that plots and probes share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using NetlistGenerator.Helpers;
using SCH;

namespace NetlistGenerator.Generators
{
    public class PlotsAndProbesGenerator : GeneratorBase
    {
        // Fields
        private readonly List<ISimProbe> simProbes;
        /// <summary>
        /// The key is written as a name prefix before each plot and measurement. An empty or null
        /// key means no prefix.
        /// </summary>
        private readonly Dictionary<string, List<OutputExpression>> outputExpressions;
        /// <summary>
        /// Used only for the fallback plot, when no plot line was written and there are no probes.
        /// </summary>
        private readonly string firstNetVariable;

        /// <summary>
        /// Holds the ID of the most recent plot that has measurements. GetMeasurementString writes
        /// it as WAVEID, which ties each .MEAS line to the .PLOT line above it.
        /// </summary>
        private int waveId;
        /// <summary>
        /// Holds the ID of the most recent measurement that needed one. The .HISTMEAS, .PLOTMEAS
        /// and .SENSMEAS lines written right after that measurement read it back.
        /// </summary>
        private int measId;

        // Constructors
        public PlotsAndProbesGenerator(List<ISimProbe> simProbes, Dictionary<string, List<OutputExpression>> outputExpressions, string firstNetVariable)
        {
            this.simProbes = simProbes;
            this.outputExpressions = outputExpressions;
            this.firstNetVariable = firstNetVariable;
        }

        // Methods
        protected override void Generate()
        {
            // The counters restart on every Generate call, so the first plot and the first
            // measurement each get ID 1.
            waveId = 0;
            measId = 0;

            GeneratePlots();
            GenerateProbes();
        }

        private string GetMeasurementString(string expression, Measurement meas, bool needId)
        {
            // Builds the positional head of the line. For example, name M1, type MAX and
            // expression V(out) give "{M1} MAX {V(out)}".
            var result = $"{{{meas.Name}}} {meas.Type} {{{expression}}}";
            foreach (var parameter in meas.Parameters)
            {
                var value = parameter.Value.ActualValue.Trim();

                // FROM and TO, matched in any case, become named pairs such as " FROM={1m}" and
                // are left out when blank. Every other parameter is positional, so its order in
                // meas.Parameters decides its meaning.
                if (string.Equals(parameter.Name, "FROM", StringComparison.OrdinalIgnoreCase) || string.Equals(parameter.Name, "TO", StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(value))
                        result += $" {parameter.Name}={{{value}}}";
                }
                else
                {
                    // A blank positional value still produces " {}", which keeps the later
                    // parameters in their places.
                    result += " {" + value + "}";
                }
            }

            // Disabled measurements are still written and are marked with ENABLED=0 instead of
            // being skipped.
            if (!meas.Enabled)
                result += " ENABLED=0";

            result += $" WAVEID={waveId}";

            // The pre-increment makes the first ID 1. measId keeps the new value so the caller's
            // follow-up lines can reference it.
            if (needId)
                result += $" ID={++measId}";

            return result;
        }

        private void GeneratePlots()
        {
            // Holds plot lines already written, stored without their =ID suffix. A repeated
            // expression under the same prefix is skipped together with all its measurements.
            var descriptions = new HashSet<string>();
            // These sets are separate from descriptions and live for the whole walk, so an
            // identical histogram line or plot-measurement line is written once even across
            // different plots.
            var histoDescriptions = new HashSet<string>();
            var plotDescriptions = new HashSet<string>();

            foreach (var pair in outputExpressions)
            {
                // The prefix carries its own trailing space, so an empty key adds nothing.
                var measurementName = !string.IsNullOrEmpty(pair.Key) ? pair.Key + " " : string.Empty;

                foreach (var expression in pair.Value)
                {
                    var parameters = GetParametersString(
                        expression.ExpressionX, expression.ExpressionY,
                        expression.Plot, expression.Axis,
                        expression.Name, expression.Units, expression.Color);

                    var plotDescr = ".PLOT " + measurementName + parameters;
                    var plotIsNew = descriptions.Add(plotDescr);

                    if (plotIsNew)
                    {
                        // An ID is spent only when measurements will reference it. A plot with no
                        // measurements leaves waveId unchanged.
                        if (expression.Measurements.Count > 0)
                            plotDescr += $" =ID({++waveId})";

                        AddTextBlock(plotDescr);

                        for (var i = 0; i < expression.Measurements.Count; i++)
                        {
                            var measurement = expression.Measurements[i];
                            // The histogram and plot infos are matched to measurements by their
                            // zero-based index i in expression.Measurements.
                            var histoInfos = expression.MeasHistoInfoList.Where(x => x.MeasNum == i).ToList();
                            var plotInfos = expression.MeasPlotInfoList.Where(x => x.MeasNum == i).ToList();
                            var sensInfo = expression.MeasSensInfo;
                            // This is false when MeasSensInfo is null, because the lifted null ==
                            // int comparison gives false. At most one measurement per expression
                            // can match.
                            var sensNum = sensInfo?.MeasNum == i;
                            // A measurement gets an ID only if some following line refers to it.
                            // This keeps the measId read below equal to the ID just assigned.
                            var needMeasId = histoInfos.Count > 0 || plotInfos.Count > 0 || sensNum;

                            // The measurement is always taken over ExpressionY, never over
                            // ExpressionX.
                            var measDescr = ".MEAS " + measurementName + GetMeasurementString(expression.ExpressionY, measurement, needMeasId);
                            AddTextBlock(measDescr);

                            foreach (var histoInfo in histoInfos)
                            {
                                var commonParams = GetCommonParametersString(
                                    histoInfo.Plot, histoInfo.Axis,
                                    histoInfo.Name, histoInfo.Units, histoInfo.Color);

                                // measId here is the value that GetMeasurementString just
                                // assigned, because needMeasId was true whenever histoInfos is
                                // non-empty.
                                var histoDescr = $".HISTMEAS {commonParams} =BINS({histoInfo.BinsNumber}) =MEASID({measId})";

                                if (histoDescriptions.Add(histoDescr))
                                    AddTextBlock(histoDescr);
                            }

                            foreach (var plotInfo in plotInfos)
                            {
                                var commonParams = GetCommonParametersString(
                                    plotInfo.Plot, plotInfo.Axis,
                                    plotInfo.Name, plotInfo.Units, plotInfo.Color);

                                var plotDescrForPlotMeas = $".PLOTMEAS {commonParams} =XAXIS({plotInfo.XAxis}) =MEASID({measId})";

                                var paramsStr = string.Empty;
                                // With parameters A=1 and B=2, paramsStr becomes "+ param(A,1)
                                // param(B,2)".
                                if (plotInfo.Parameters.Count > 0)
                                {
                                    paramsStr = "+";
                                    foreach (var param in plotInfo.Parameters)
                                        paramsStr += $" param({param.Name},{param.Value})";
                                }

                                // The duplicate check uses the head line and its parameters
                                // together. The head is written as a text block, and the
                                // parameters go to AddSpiceLine with "+" as the command name.
                                var completeDescr = plotDescrForPlotMeas + paramsStr;
                                if (plotDescriptions.Add(completeDescr))
                                {
                                    AddTextBlock(plotDescrForPlotMeas);
                                    AddSpiceLine(paramsStr, "+");
                                }
                            }

                            if (sensNum)
                            {
                                var sensmeasDescr = $".SENSMEAS =MEASID({measId})";
                                AddTextBlock(sensmeasDescr);
                            }
                        }
                    }
                }
            }

            // Only when no .PLOT was written and there are no probes. With firstNetVariable V(1),
            // this writes ".PLOT {V(1)} =PLOT(1) =AXIS(1)". The colour passed is one that
            // GetColorString suppresses, so no =RGB is added.
            if (descriptions.Count == 0 && simProbes.Count == 0 && !string.IsNullOrEmpty(firstNetVariable))
            {
                var parameters = GetParametersString(string.Empty, firstNetVariable, 0, 0, string.Empty, string.Empty, 8421504u);
                var plotDescr = ".PLOT " + parameters;
                AddTextBlock(plotDescr);
            }
        }

        private void GenerateProbes()
        {
            // This first pass records which probe kinds exist, so GetProbeString can close the
            // gaps in axis numbering.
            var voltageProbeExists = false;
            var currentProbeExists = false;

            foreach (var probe in simProbes)
            {
                var probeType = ISimProbeHelper.GetProbeProbeType(probe);
                switch (probeType)
                {
                    // A power probe sets no flag, because power sits on the last axis and never
                    // shifts another kind.
                    case TSimProbeType.SPT_POWER:
                        break;

                    case TSimProbeType.SPT_VOLTAGE:
                        voltageProbeExists = true;
                        break;

                    case TSimProbeType.SPT_CURRENT:
                        currentProbeExists = true;
                        break;
                }
            }

            var probeDescriptions = new List<string>();
            foreach (var probe in simProbes)
            {
                var probeDescr = GetProbeString(probe, voltageProbeExists, currentProbeExists);
                // Null results are skipped, and so are exact repeats of an earlier probe line.
                if (!string.IsNullOrEmpty(probeDescr) && !probeDescriptions.Contains(probeDescr))
                {
                    probeDescriptions.Add(probeDescr);
                    AddTextBlock(probeDescr);
                }
            }
        }

        private string GetProbeString(ISimProbe probe, bool voltageProbeExists, bool currentProbeExists)
        {
            // Returns null for a null probe or one without a schematic probe. The caller ignores
            // that result.
            var schProbe = probe?.GetSchProbe();
            if (schProbe == null)
                return null;

            var probeExpression = GetProbeExpression(probe);
            var probeName = schProbe.GetParameterByName("ProbeCustomName")?.GetState_Text();
            var simulationProbe = schProbe.GetParameterByName("SimulationProbe")?.GetState_Text();

            // plotIndex is never changed, so every probe lands on =PLOT(1).
            var plotIndex = 0;
            var axisIndex = 0;
            var units = string.Empty;
            switch (simulationProbe)
            {
                case "V":
                    units = "V";
                    break;

                case "I":
                    axisIndex = 1;
                    units = "A";
                    if (!voltageProbeExists)
                        axisIndex -= 1;
                    break;

                case "P":
                    axisIndex = 2;
                    units = "W";
                    if (!voltageProbeExists)
                        axisIndex -= 1;
                    if (!currentProbeExists)
                        axisIndex -= 1;
                    break;
            }

            var color = schProbe.GetState_Color();
            var parameters = GetParametersString(string.Empty, probeExpression, plotIndex, axisIndex, probeName, units, color);
            var result = ".PROBE " + parameters;

            return result;
        }

        private string GetParametersString(string expressionX, string expressionY, int plotIndex, int axisIndex, string name, string units, uint color)
        {
            // The X expression is optional and becomes " =X(...)" only when it is non-empty.
            var expressionXStr = !string.IsNullOrEmpty(expressionX)
                ? " =X(" + expressionX + ")"
                : string.Empty;

            var commonParametersStr = GetCommonParametersString(plotIndex, axisIndex, name, units, color);
            // For example, Y V(a), X time and default common parameters give "{V(a)} =X(time)
            // =PLOT(1) =AXIS(1)".
            return $"{{{expressionY}}}{expressionXStr} {commonParametersStr}";
        }

        private string GetCommonParametersString(int plotIndex, int axisIndex, string name, string units, uint color)
        {
            var nameStr = !string.IsNullOrEmpty(name)
                ? " =NAME(" + name + ")"
                : string.Empty;

            var unitsStr = !string.IsNullOrEmpty(units)
                ? " =UNITS(" + units + ")"
                : string.Empty;

            var colorStr = GetColorString(color);
            // plotIndex and axisIndex arrive zero-based and are written one-based.
            return $"=PLOT({plotIndex + 1}) =AXIS({axisIndex + 1}){nameStr}{unitsStr}{colorStr}";
        }

        private string GetColorString(uint color)
        {
            // These two values mean no colour is written at all.
            if (color == 8421504u || color == uint.MaxValue)
                return string.Empty;

            // The lowest byte is red, the next is green and the third is blue, and the top byte is
            // ignored. For example, 0x00FF0000 gives " =RGB(0, 0, 255)".
            var red = color & 0xFF;
            var green = (color >> 8) & 0xFF;
            var blue = (color >> 16) & 0xFF;
            return $" =RGB({red}, {green}, {blue})";
        }

        private string GetProbeExpression(ISimProbe probe)
        {
            var probeName = probe.GetProbeName();
            // Voltage probes are wrapped as V(name). Every other probe type uses its name
            // unchanged.
            return ISimProbeHelper.GetProbeProbeType(probe) == TSimProbeType.SPT_VOLTAGE ? "V(" + probeName + ")" : probeName;
        }
    }
}
