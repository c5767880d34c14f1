/*
 * Turns the document's analysis settings into SPICE analysis directives and adds each one as text
 * through the base class's AddTextBlock and AddSpiceLine. Generate fixes the output order: a
 * header comment, then .DC, .AC, .TRAN (followed by its .FOUR and .SMOKE parts), .TF, .PZ, .NOISE,
 * .SP and .OP, and last a .CONTROL block for the advanced sweeps. Each step checks its own flag in
 * outputSettings and adds nothing when that flag is off. The constructor inputs are shared by
 * these steps: saveNames gives the Fourier expressions, netNames gives the transfer-function
 * outputs, and document is scanned for signal frequencies when the transient length is derived
 * from periods.
 */
using Melnotro.Data.Dimensional;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using NetlistGenerator.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using EDP;

namespace NetlistGenerator.Generators;

/// <summary>
///     The SPICE AnalysisSetupGenerator class.
/// </summary>
public class AnalysisSetupGenerator(
    IDocument document,
    OutputSettings outputSettings,
    List<string> saveNames,
    List<string> netNames) : GeneratorBase {

    /// <summary>
    ///     The Generate method.
    /// </summary>
    protected override void Generate() {
        // Each step adds its lines in call order, so this sequence is the order of the directives
        // in the netlist, with the .CONTROL block always last.
        GenerateHeader();
        GenerateDcSweep();
        GenerateAcSweep();
        GenerateTransient();
        GenerateTransferFunction();
        GeneratePoleZero();
        GenerateNoise();
        GenerateSParameters();
        GenerateOperatingPoint();
        GenerateControlBlock();
    }

    /// <summary>
    ///     The GenerateOperatingPoint method.
    /// </summary>
    private void GenerateOperatingPoint() {
        if (!outputSettings.OperatingPoint) {
            return;
        }

        // A bare .OP takes no arguments, so the flag alone decides whether it is written.
        AddTextBlock(".OP");
    }

    /// <summary>
    ///     The GenerateDcSweep method.
    /// </summary>
    private void GenerateDcSweep() {
        if (!outputSettings.DcSweep) {
            return;
        }

        // Only enabled rows count. With none enabled no .DC line is written, even when the DC
        // sweep flag is on.
        var parameters = outputSettings.AnalysisSetup.DcSweep.Parameters.Where(x => x.Enabled).ToList();
        if (parameters.Count == 0) {
            return;
        }

        // The first enabled row is the outer sweep. A second one is appended on the same line as
        // the nested source. Any enabled rows after the second are ignored.
        var line = parameters[0];
        var dcLine = $".DC {line.Name} {line.From.Value} {line.To.Value} {line.Step.Value}";

        if (parameters.Count > 1) {
            line = parameters[1];
            dcLine += $" {line.Name} {line.From.Value} {line.To.Value} {line.Step.Value}";
        }

        AddTextBlock(dcLine);
    }

    /// <summary>
    ///     The GenerateTransient method.
    /// </summary>
    private void GenerateTransient() {
        if (!outputSettings.Transient) {
            return;
        }

        var transient = outputSettings.AnalysisSetup.Transient;

        // These are the user-entered strings. When UsePeriods applies, the code below replaces
        // them with values derived from the circuit's source frequencies.
        var start = transient.StartTime.Value;
        var stop = transient.StopTime.Value;
        var step = transient.Step.Value;
        var frequency = transient.FundamentalFrequency.Value;
        var harmonics = transient.NumberOfHarmonics.Value;

        if (transient.UsePeriods) {
            // maxFrequency is the highest source frequency and maxPeriod is the longest period, so
            // the run spans the slowest signal while the step resolves the fastest. If no
            // component reports a positive frequency, the user's values are kept.
            GetMaxFrequency(out var maxFrequency, out var maxPeriod);

            if (maxFrequency > 0) {
                var numberOfPeriods = Imports.StringToDouble(transient.Periods.Value);

                // A period or point count of zero or less falls back to 5 periods and 25 points
                // per fastest cycle.
                if (numberOfPeriods <= 0) {
                    numberOfPeriods = 5;
                }

                var numberOfPoints = Imports.StringToDouble(transient.Points.Value);

                if (numberOfPoints <= 0) {
                    numberOfPoints = 25;
                }

                // Example: sources at 1 kHz and 10 kHz, start 0, 5 periods and 25 points give stop
                // = 0 + 5 × 1e-3 = 5 ms and step = 1 / (25 × 10000) = 4 µs. The Fourier
                // fundamental becomes 1 / 1e-3 = 1 kHz, and the harmonic count is fixed at 10.
                stop = Imports.DoubleToSpiceString(Imports.StringToDouble(start) + numberOfPeriods * maxPeriod);
                step = Imports.DoubleToSpiceString(1 / (numberOfPoints * maxFrequency));

                frequency = Imports.DoubleToSpiceString(1 / maxPeriod);
                harmonics = "10";
            }
        }

        // The step value fills both the print-step slot and the trailing maximum-step slot of
        // .TRAN, which limits the internal timestep to the output step.
        var transientLine = $".TRAN {step} {stop} {start} {step}";

        if (transient.UIC) {
            transientLine += " UIC";
        }

        AddTextBlock(transientLine);

        // Fourier and smoke output depend on the transient run, so they are written only inside
        // this enabled branch, directly after the .TRAN line.
        if (transient.Fourier) {
            GenerateFourier(frequency, harmonics);
        }

        if (transient.Smoke) {
            GenerateSmoke();
        }
    }

    /// <summary>
    ///     The GenerateAcSweep method.
    /// </summary>
    private void GenerateAcSweep() {
        // When S-parameters are selected, the AC sweep settings are written as .SP instead, so .AC
        // is suppressed to avoid a second frequency sweep.
        if (!outputSettings.AcSweep || outputSettings.SParameters) {
            return;
        }

        var acSweep = outputSettings.AnalysisSetup.AcSweep;
        var type = AnalysisConfig.GetAcSweepTypeString(acSweep.Type);

        var acSweepLine = $".AC {type} {acSweep.Points.Value} {acSweep.StartFrequency.Value} {acSweep.EndFrequency.Value}";

        AddTextBlock(acSweepLine);
    }

    /// <summary>
    ///     The GenerateNoise method.
    /// </summary>
    private void GenerateNoise() {
        if (!outputSettings.Noise || outputSettings.SParameters) {
            return;
        }

        var acSweep = outputSettings.AnalysisSetup.AcSweep;
        var refNode = acSweep.RefNode;
        // An empty reference or ground ("0") gives a single-ended V(out). Any other node gives a
        // differential V(out,ref).
        var refText = !string.IsNullOrEmpty(refNode) && refNode != "0" ? "," + refNode : string.Empty;

        var type = AnalysisConfig.GetAcSweepTypeString(acSweep.Type);

        // This reuses the AC sweep's type, point count and frequency range, so the noise sweep
        // covers the same frequencies as .AC.
        var noiseLine =
            $".NOISE V({acSweep.OutputNode}{refText}) {acSweep.NoiseSource} {type} {acSweep.Points.Value} {acSweep.StartFrequency.Value} {acSweep.EndFrequency.Value} {acSweep.NoisePointsPerSummary}";

        AddTextBlock(noiseLine);
    }

    /// <summary>
    ///     The GenerateSParameters method.
    /// </summary>
    private void GenerateSParameters() {
        if (!outputSettings.SParameters) {
            return;
        }

        // All S, Y and Z network parameters are saved before the .SP line so that each of them is
        // available from the sweep.
        AddTextBlock(".SAVE allS");
        AddTextBlock(".SAVE allY");
        AddTextBlock(".SAVE allZ");

        var acSweep = outputSettings.AnalysisSetup.AcSweep;
        var type = AnalysisConfig.GetAcSweepTypeString(acSweep.Type);

        // This uses the same sweep type, point count and frequency range as .AC, which
        // GenerateAcSweep skips in this mode.
        var spLine = $".SP {type} {acSweep.Points.Value} {acSweep.StartFrequency.Value} {acSweep.EndFrequency.Value}";
        AddTextBlock(spLine);
    }

    /// <summary>
    ///     The GeneratePoleZero method.
    /// </summary>
    private void GeneratePoleZero() {
        if (!outputSettings.PoleZero) {
            return;
        }

        var operationPoint = outputSettings.AnalysisSetup.OperationPoint;

        var xferType = AnalysisConfig.GetOperationPointPoleZeroTransferFunctionTypeString(operationPoint.TransferFunctionType);
        var analysis = AnalysisConfig.GetOperationPointPoleZeroAnalysisTypeString(operationPoint.AnalysisType);

        // The fields are written positionally: input node pair, output node pair, then the
        // transfer-function type and the pole/zero analysis keyword from AnalysisConfig.
        var pzLine = $".PZ {operationPoint.Input} {operationPoint.InputRef} {operationPoint.Output} {operationPoint.OutputRef} {xferType} {analysis}";

        AddTextBlock(pzLine);
    }

    /// <summary>
    ///     The GenerateTransferFunction method.
    /// </summary>
    private void GenerateTransferFunction() {
        if (!outputSettings.TransferFunction) {
            return;
        }

        var operationPoint = outputSettings.AnalysisSetup.OperationPoint;

        var refNode = operationPoint.RefNode;
        // As in GenerateNoise, the reference is appended only when it is neither empty nor "0".
        var refText = !string.IsNullOrEmpty(refNode) && refNode != "0" ? "," + refNode : string.Empty;

        // One .TF line is written for each net, so every net's voltage is measured against the
        // same source.
        foreach (var netName in netNames) {
            // The reference net itself is skipped, compared ignoring case, because a voltage of a
            // node against itself is meaningless. With an empty reference, every net is written.
            if (string.Equals(netName, refNode, StringComparison.OrdinalIgnoreCase)) {
                continue;
            }

            var tfLine = $".TF V({netName}{refText}) {operationPoint.Source}";

            AddTextBlock(tfLine);
        }
    }

    /// <summary>
    ///     The GenerateFourier method.
    /// </summary>
    private void GenerateFourier(string fundamentalFrequency, string numberOfHarmonics) {
        // NFREQS is set before .FOUR so that the harmonic count (user-entered, or 10 in period
        // mode) applies to this Fourier analysis.
        var nFreqsDirective = ".SET NFREQS=" + numberOfHarmonics;
        AddTextBlock(nFreqsDirective);

        // We want the parameters be in reverse order
        var expressions = saveNames.ToList();
        // ToList copies the list first, so reversing it here leaves the shared saveNames order
        // untouched.
        expressions.Reverse();

        var line = ".FOUR " + fundamentalFrequency;

        foreach (var expression in expressions) {
            // Each expression is wrapped in braces. Example: saveNames [a, b] gives ".FOUR 1k {b}
            // {a}".
            line += " {" + expression + "}";
        }

        // The line can grow with every saved expression, so it goes through AddSpiceLine with the
        // "+" continuation prefix instead of AddTextBlock.
        AddSpiceLine(line, "+");
    }

    /// <summary>
    ///     The GenerateSmoke method.
    /// </summary>
    private void GenerateSmoke() {
        AddTextBlock(".SMOKE");

        // Many devices share nets and terminals, so the same .SAVE can come up repeatedly. The set
        // keeps one copy of each. Its enumeration order is not specified, so the .SAVE order is
        // not tied to the device order.
        var uniqueSaveCommands = new HashSet<string>();

        // Get smoke parameters
        var smokeParameters = Imports.GetSmokeParameters(false, true);

        foreach (var smokeParameter in smokeParameters) {
            var componentName = smokeParameter.DeviceName;
            var componentType = smokeParameter.DeviceType;
            var parameterTypes = smokeParameter.ParameterTypes;
            var connectedNets = smokeParameter.NetNames;
            var isSubckt = smokeParameter.IsSubckt;

            foreach (var parameterType in parameterTypes) {
                // Each parameter type a device is checked for adds the saves that parameter needs,
                // and the saves from all devices are merged into one set.
                CollectSaveCommandsForSmokeParameter(
                    componentName,
                    componentType,
                    parameterType,
                    connectedNets,
                    isSubckt,
                    ref uniqueSaveCommands);
            }
        }

        // Add all SAVE commands to the output
        foreach (var saveCommand in uniqueSaveCommands) {
            AddTextBlock(saveCommand);
        }
    }

    /// <summary>
    ///     Collects the SAVE commands for a given smoke parameter.
    /// </summary>
    private void CollectSaveCommandsForSmokeParameter(
        string componentName,
        SmokeDeviceType componentType,
        SmokeDeviceParameterType parameterType,
        string[] connectedNets,
        bool isSubckt,
        ref HashSet<string> uniqueSaveCommands) {

        // There are three outputs. currentTerminals feeds I(device:terminal) saves for subcircuits
        // only. voltageSuffixesNoRef feeds suffix(device) saves for primitives only.
        // voltageTerminalPairs holds 1-based terminal numbers whose nets are saved for primitives
        // only.
        var currentTerminals = new List<string>();
        var voltageSuffixesNoRef = new List<string>();
        var voltageTerminalPairs = new List<string>();

        switch (parameterType) {
            case SmokeDeviceParameterType.PDM:
            case SmokeDeviceParameterType.TJ:
                // Power and junction-temperature checks need the current at terminal 1. Every
                // device type except resistors and diodes also needs terminal 2.
                currentTerminals.Add("1");

                switch (componentType) {
                    case SmokeDeviceType.Resistor:
                    case SmokeDeviceType.Diode:
                        // Resistors and diodes only use the first terminal
                        break;
                    default:
                        currentTerminals.Add("2");
                        break;
                }

                // For diodes, the power check saves ID plus both terminal voltages. For other
                // devices it saves the P quantity.
                if (componentType == SmokeDeviceType.Diode) {
                    voltageSuffixesNoRef.Add("ID");

                    voltageTerminalPairs.Add("1");
                    voltageTerminalPairs.Add("2");
                } else {
                    voltageSuffixesNoRef.Add("P");
                }
                break;

            case SmokeDeviceParameterType.PDSW:
                currentTerminals.Add("1");
                voltageSuffixesNoRef.Add("P");
                break;

            case SmokeDeviceParameterType.CI:
            case SmokeDeviceParameterType.PDML:
            case SmokeDeviceParameterType.TMAX:
            case SmokeDeviceParameterType.LI:
            case SmokeDeviceParameterType.SI:
            case SmokeDeviceParameterType.VI:
                currentTerminals.Add("1");
                voltageSuffixesNoRef.Add("I");
                break;

            // Voltage-only ratings need no terminal current, so only the device's V quantity is
            // saved.
            case SmokeDeviceParameterType.RV:
            case SmokeDeviceParameterType.CV:
            case SmokeDeviceParameterType.CVP:
            case SmokeDeviceParameterType.CVN:
            case SmokeDeviceParameterType.LV:
            case SmokeDeviceParameterType.SV:
            case SmokeDeviceParameterType.IV:
                voltageSuffixesNoRef.Add("V");
                break;

            case SmokeDeviceParameterType.IF:
            case SmokeDeviceParameterType.IFD:
            case SmokeDeviceParameterType.IFS:
            case SmokeDeviceParameterType.IRMX:
            case SmokeDeviceParameterType.ID:
                currentTerminals.Add("1");
                voltageSuffixesNoRef.Add("ID");
                break;

            case SmokeDeviceParameterType.VD:
            case SmokeDeviceParameterType.VR:
                voltageTerminalPairs.Add("1");
                voltageTerminalPairs.Add("2");
                break;

            case SmokeDeviceParameterType.IG:
                currentTerminals.Add("2");
                voltageSuffixesNoRef.Add("IG");
                break;

            case SmokeDeviceParameterType.VDG:
                voltageTerminalPairs.Add("1");
                voltageTerminalPairs.Add("2");
                break;

            case SmokeDeviceParameterType.VDS:
                // For this parameter the voltage is taken across terminals 1 and 3. Other
                // two-terminal limits use 1 and 2, or 2 and 3.
                voltageTerminalPairs.Add("1");
                voltageTerminalPairs.Add("3");
                break;

            case SmokeDeviceParameterType.VGS:
            case SmokeDeviceParameterType.VGSF:
            case SmokeDeviceParameterType.VGSR:
                voltageTerminalPairs.Add("2");
                voltageTerminalPairs.Add("3");
                break;

            case SmokeDeviceParameterType.IB:
                currentTerminals.Add("2");
                voltageSuffixesNoRef.Add("IB");
                break;

            case SmokeDeviceParameterType.IC:
                currentTerminals.Add("1");
                voltageSuffixesNoRef.Add("IC");
                break;

            case SmokeDeviceParameterType.VCB:
                voltageTerminalPairs.Add("1");
                voltageTerminalPairs.Add("2");
                break;

            case SmokeDeviceParameterType.VCE:
                voltageTerminalPairs.Add("1");
                voltageTerminalPairs.Add("3");
                break;

            case SmokeDeviceParameterType.VEB:
                // The order here is 3 then 2. Order has no effect on the result, because each
                // terminal's net is saved on its own.
                voltageTerminalPairs.Add("3");
                voltageTerminalPairs.Add("2");
                break;

            case SmokeDeviceParameterType.IPLUS:
                currentTerminals.Add("1");
                break;

            case SmokeDeviceParameterType.IMINUS:
                currentTerminals.Add("2");
                break;

            case SmokeDeviceParameterType.IOUT:
                // The output terminal is 3 on OpAmp3 devices and 5 on all other op-amp types.
                // Parameter types with no case here add nothing.
                var isOpAmp3 = componentType == SmokeDeviceType.OpAmp3;
                currentTerminals.Add(isOpAmp3 ? "3" : "5");
                break;
        }

        // Add all terminal names for multi-terminal devices
        if (componentType is SmokeDeviceType.Zener or SmokeDeviceType.Transformer or SmokeDeviceType.JFET or SmokeDeviceType.Jfet2 or SmokeDeviceType.MESFET) {
            // These device types get every terminal from 1 to the net count. Numbers already added
            // above appear twice in the list, but the set removes the duplicate saves.
            for (var i = 1; i <= connectedNets.Length; i++) {
                currentTerminals.Add(i.ToString());
            }
        }

        if (isSubckt) {
            // For subcircuits, use subcircuit-specific syntax: SAVE I(subcircuit:terminal) or SAVE V(netName)

            // For subcircuit currents, use the terminal numbers defined appropriate for each device type
            foreach (var terminalName in currentTerminals) {
                // Example: subcircuit X1 with current terminals 1 and 2 gives ".SAVE I(X1:1)" and
                // ".SAVE I(X1:2)".
                uniqueSaveCommands.Add($".SAVE I({componentName}:{terminalName})");
            }

            // For subcircuit voltages, save each connected net voltage
            foreach (var net in connectedNets) {
                // Subcircuits save every connected net, whatever the parameter. Suffixes and
                // terminal pairs are not used on this path.
                uniqueSaveCommands.Add($".SAVE V({net})");
            }
        } else {
            // For regular components, use the original syntax: SAVE X(componentName)

            // Add all voltage suffixes without reference designator
            foreach (var suffix in voltageSuffixesNoRef) {
                // Example: PDM on a transistor Q1 gives ".SAVE P(Q1)". Terminal currents are not
                // used on this path.
                uniqueSaveCommands.Add($".SAVE {suffix}({componentName})");
            }

            // Add voltages between pairs of connected nets
            foreach (var terminalPair in voltageTerminalPairs) {
                if (int.TryParse(terminalPair, out var terminalIndex)) {
                    // Subtract 1 because the terminal index is 1-based but our array is 0-based
                    var netIndex = terminalIndex - 1;

                    // Terminal numbers past the device's net count are skipped. Example: VDS with
                    // nets [d, g, s] saves V(d) and V(s).
                    if (netIndex >= 0 && netIndex < connectedNets.Length) {
                        var netName = connectedNets[netIndex];
                        uniqueSaveCommands.Add($".SAVE V({netName})");
                    }
                }
            }
        }
    }

    /// <summary>
    ///     The GenerateTempSweep method.
    /// </summary>
    private void GenerateTempSweep() {
        var analysisSettings = outputSettings.AdvancedSettings;

        if (!analysisSettings.TempSweep) {
            return;
        }

        // This line and the other sweep, Monte Carlo and sensitivity lines are written only from
        // GenerateControlBlock, between .CONTROL and .ENDC.
        var tempLine = $"SWEEP OPTION[TEMP] {analysisSettings.StartTemperature.Value} {analysisSettings.StopTemperature.Value} {analysisSettings.StepTemperature.Value}";
        AddTextBlock(tempLine);
    }

    /// <summary>
    ///     The GenerateParamSweep method.
    /// </summary>
    private void GenerateParamSweep() {
        var analysisSettings = outputSettings.AdvancedSettings;

        if (!analysisSettings.Sweep) {
            return;
        }

        // All enabled parameters go on one SWEEP line, nested in list order. With none enabled,
        // nothing is written.
        var parameters = analysisSettings.Parameters.Where(x => x.Enabled).ToList();

        if (parameters.Count == 0) {
            return;
        }

        var paramLine = "SWEEP";

        foreach (var parameter in parameters) {
            paramLine += " " + GetParamSweepString(parameter);
        }

        // The line grows with each parameter, so it uses the same "+" continuation call as the
        // .FOUR line.
        AddSpiceLine(paramLine, "+");
    }

    /// <summary>
    ///     The GetParamSweepString method.
    /// </summary>
    private string GetParamSweepString(SweepParameter parameter) {
        var value = SweepConfig.GetSweepTypeString(parameter.Type);

        // Global and Model sweeps put the type keyword before the name. List sweeps put it after
        // the name and follow it with the value list. All other types write the name, an optional
        // "relative" marker, and then from, to and step.
        return parameter.Type switch {
            SweepType.Global or SweepType.Model => $"{value} {parameter.Name} {parameter.From.Value} {parameter.To.Value} {parameter.Step.Value}",
            SweepType.List => $"{parameter.Name} {value} {parameter.Values}",
            _ => $"{parameter.Name}{(parameter.Relative ? " relative" : string.Empty)} {parameter.From.Value} {parameter.To.Value} {parameter.Step.Value}"
        };
    }

    /// <summary>
    ///     The GenerateMonteCarlo method.
    /// </summary>
    private void GenerateMonteCarlo() {
        var analysisSettings = outputSettings.AdvancedSettings;

        if (!analysisSettings.MonteCarlo) {
            return;
        }

        // Any distribution other than Gauss or Worst is written as Uniform.
        var distributionType = GetMonteCarloDistributionTypeString(analysisSettings.Distribution);

        // Add tolerance parameters
        foreach (var tolerance in analysisSettings.Tolerances) {
            if (!tolerance.Enabled) {
                continue;
            }

            // Generate TOLGROUP commands for each enabled tolerance parameter type
            var typeString = GetMonteCarloGroupName(tolerance.Type);

            // Tolerance types without a group name map to an empty string and are skipped, even
            // when enabled.
            if (!string.IsNullOrEmpty(typeString)) {
                var deviation = tolerance.Value.ToString();
                var tolGroupLine = $"TOLGROUP {typeString} DEV={deviation} {distributionType}";
                AddTextBlock(tolGroupLine);
            }
        }

        // Generate Monte Carlo command
        var mcLine = $"MC {analysisSettings.NumberOfRuns} SEED={analysisSettings.Seed}";
        AddTextBlock(mcLine);
    }

    /// <summary>
    ///     The GenerateSensitivity method.
    /// </summary>
    private void GenerateSensitivity() {
        var analysisSettings = outputSettings.AdvancedSettings;

        if (!analysisSettings.Sensitivity) {
            return;
        }

        // Generate SENS commands for device groups if enabled
        if (analysisSettings.SensitivityGroupDeviationsEnabled) {
            foreach (var group in analysisSettings.SensitivityGroups) {
                if (!group.Enabled) {
                    continue;
                }

                var groupType = GetSensitivityGroupName(group.Type);

                if (!string.IsNullOrEmpty(groupType)) {
                    // ActualValue is written here, while the Monte Carlo tolerances use
                    // Value.ToString().
                    var deviation = group.Deviation.ActualValue;
                    var sensGroupLine = $"MEASSENS GROUP {groupType} DEV={deviation}";
                    AddTextBlock(sensGroupLine);
                }
            }
        }

        // Generate SENS commands for custom parameters if enabled
        if (analysisSettings.SensitivityCustomDeviationsEnabled) {
            foreach (var parameter in analysisSettings.SensitivityParameters) {
                if (!parameter.Enabled) {
                    continue;
                }

                var paramName = parameter.Name;

                if (!string.IsNullOrEmpty(paramName)) {
                    var deviation = parameter.Deviation.ActualValue;
                    var sensParamLine = $"MEASSENS {paramName} DEV={deviation}";
                    AddTextBlock(sensParamLine);
                }
            }
        }

        // Always add the RUN command at the end
        var runLine = "MEASSENS RUN";
        // RUN is written even when both deviation lists are disabled or produce no lines.
        AddTextBlock(runLine);
    }

    /// <summary>
    ///     The GenerateControlBlock method.
    /// </summary>
    private void GenerateControlBlock() {
        var analysisSettings = outputSettings.AdvancedSettings;

        // If none of the four advanced analyses is selected, no empty .CONTROL/.ENDC pair is
        // written.
        if (!analysisSettings.TempSweep && !analysisSettings.Sweep && !analysisSettings.MonteCarlo && !analysisSettings.Sensitivity) {
            return;
        }

        AddTextBlock(".CONTROL");

        // Sensitivity excludes the others: when it is on, any enabled parameter sweep, temperature
        // sweep or Monte Carlo is left out. Otherwise each of the three checks its own flag.
        if (analysisSettings.Sensitivity) {
            GenerateSensitivity();
        } else {
            GenerateParamSweep();
            GenerateTempSweep();
            GenerateMonteCarlo();
        }

        AddTextBlock(".ENDC");
    }

    /// <summary>
    ///     The GenerateHeader method.
    /// </summary>
    private void GenerateHeader() {
        AddTextBlock("*Selected Circuit Analyses:");
    }

    /// <summary>
    ///     Gets the Monte Carlo group name for the specified tolerance parameter type.
    /// </summary>
    private string GetMonteCarloGroupName(ToleranceParameterType toleranceType) {
        // The empty string for unmapped types tells GenerateMonteCarlo to skip that tolerance.
        return toleranceType switch {
            ToleranceParameterType.Resistor => "Resistor",
            ToleranceParameterType.Capacitor => "Capacitor",
            ToleranceParameterType.Inductor => "Inductor",
            ToleranceParameterType.Transistor => "Transistor",
            ToleranceParameterType.DcSource => "DcSource",
            ToleranceParameterType.DigitalTp => "DigitalTp",
            _ => string.Empty
        };
    }

    /// <summary>
    ///     Gets the Monte Carlo distribution type string for SPICE.
    /// </summary>
    private string GetMonteCarloDistributionTypeString(MonteCarloDistributionType distributionType) {
        return distributionType switch {
            MonteCarloDistributionType.Gauss => "Gauss",
            MonteCarloDistributionType.Worst => "Worst",
            _ => "Uniform"
        };
    }

    /// <summary>
    ///     Gets the Sensitivity group name for the specified sensitivity group type.
    /// </summary>
    private string GetSensitivityGroupName(SensitivityGroupType groupType) {
        // GlobalParameter maps to "Param". Unmapped types return an empty string, which
        // GenerateSensitivity skips.
        return groupType switch {
            SensitivityGroupType.Resistor => "Resistor",
            SensitivityGroupType.Capacitor => "Capacitor",
            SensitivityGroupType.Inductor => "Inductor",
            SensitivityGroupType.Transistor => "Transistor",
            SensitivityGroupType.DcSource => "DcSource",
            SensitivityGroupType.GlobalParameter => "Param",
            _ => string.Empty
        };
    }

    /// <summary>
    ///     Finds the maximum frequency used in the design.
    /// </summary>
    private void GetMaxFrequency(out double maxFrequency, out double maxPeriod) {
        // Both start at zero, so a design with no positive source frequency returns 0 for both,
        // and GenerateTransient then keeps the user's values.
        maxFrequency = 0;
        maxPeriod = 0;

        var componentCount = document.DM_ComponentCount();

        for (var i = 0; i < componentCount; i++) {
            var component = IDocumentHelper.DM_Components(document, i);
            var componentFrequency = Imports.GetSignalFrequency(component);

            // maxFrequency tracks the highest frequency, while maxPeriod below tracks the longest
            // period, which is the reciprocal of the lowest positive frequency. Example: 1 kHz and
            // 10 kHz give 10000 and 1e-3.
            maxFrequency = Math.Max(componentFrequency, maxFrequency);

            // Components reporting zero or a negative frequency are left out of the period, which
            // also avoids dividing by zero.
            if (componentFrequency > 0) {
                var componentPeriod = 1 / componentFrequency;
                maxPeriod = Math.Max(componentPeriod, maxPeriod);
            }
        }
    }
}
