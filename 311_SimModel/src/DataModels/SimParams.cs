/*
 * Collects the fixed strings for simulation models: file extensions, default editor kinds,
 * parameter names, drop-down texts, and model kinds and sub-kinds. Because they are C# constants,
 * their values are compiled into every caller, so changing one needs those callers rebuilt.
 * Several values repeat under other names, for example "General" as both DefaultEditorKind and
 * KindGeneral, and "Equation" as both a parameter name and a sub-kind.
 */
using System;

namespace SimModel.DataModels
{
    /// <summary>
    /// Stores all simulation model configuration constants available to users.
    /// </summary>
    public class SimParams
    {
        /// <summary>
        /// The model type value that the kind and sub-kind constants below belong to.
        /// </summary>
        public const string ModelTypeSim = "SIM";
        /// <summary>
        /// Extensions are stored without a leading dot.
        /// </summary>
        public const string ModelFileExtension = "mdl";
        public const string SubcircuitExtension = "ckt";
        public const string LibraryExtension = "lb";

        /// <summary>
        /// Same value as KindGeneral; DefaultEditorSubKind matches SubKindGenericEditor.
        /// </summary>
        public const string DefaultEditorKind = "General";
        public const string DefaultEditorSubKind = "Generic Editor";

        /// <summary>
        /// A caption text, not a parameter name.
        /// </summary>
        public const string CaptionIsComponentParameter = "Component parameter";

        /// <summary>
        /// Parameter names contain spaces and punctuation, so they must be spelled exactly, for
        /// example "Spice Prefix" and "Excluded Parts".
        /// </summary>
        public const string ParameterNameNetlist = "Netlist";
        public const string ParameterNameKind = "Kind";
        public const string ParameterNameSubKind = "SubKind";
        public const string ParameterNameSpicePrefix = "Spice Prefix";
        public const string ParameterNameExcludedParts = "Excluded Parts";
        public const string ParameterNameSyntax = "Syntax";
        /// <summary>
        /// Unlike the other names, this one is written as a single word with no spaces.
        /// </summary>
        public const string ParameterNameCacheLocation = "SimulationCacheLocation";

        //
        // Common model parameters
        //
        public const string ParameterNameSource = "Source";
        /// <summary>
        /// "Model" and "ModelLocation" are separate names; the second has no space.
        /// </summary>
        public const string ParameterNameModel = "Model";
        public const string ParameterNameDesignator = "Designator";
        public const string ParameterNameModelLocation = "ModelLocation";
        public const string ParameterNameValue = "Value";
        public const string ParameterNameComment = "Comment";

        // Switch parameters
        public const string ParameterNameSet = "Set Position";

        //
        // Initial Condition parameters
        //
        public const string InitCondDropDownText = "\rOFF\rON";
        /// <summary>
        /// Same text as KindInitialCondition, used here as a parameter name.
        /// </summary>
        public const string ParameterNameInitialCondition = "Initial Condition";
        public const string ParameterNameInitialVoltage = "Initial Voltage";
        public const string ParameterNameInitialCurrent = "Initial Current";

        //
        // Transformer parameters
        //
        public const string ParameterNameGain = "Gain";
        /// <summary>
        /// A and B name the two inductances of the transformer group.
        /// </summary>
        public const string ParameterNameInductanceA = "Inductance A";
        public const string ParameterNameInductanceB = "Inductance B";
        public const string ParameterNameCouplingFactor = "Coupling Factor";

        //
        // Transmission Line parameters
        //
        public const string ParameterNameNumSegments = "No. Segments";
        /// <summary>
        /// Abbreviated with a period, as is "No. Segments".
        /// </summary>
        public const string ParameterNameCharImp = "Char. Impedance";
        public const string ParameterNameTranDelay = "Transmission Delay";
        public const string ParameterNameNormLength = "Normalised Length";

        //
        // LossLess Transmission Line specific parameters
        //
        public const string ParameterNameInitialVoltage1 = "Initial Voltage 1";
        /// <summary>
        /// The numbers 1 and 2 tell the two ends' initial values apart.
        /// </summary>
        public const string ParameterNameInitialCurrent1 = "Initial Current 1";
        public const string ParameterNameInitialVoltage2 = "Initial Voltage 2";
        public const string ParameterNameInitialCurrent2 = "Initial Current 2";

        //
        // Test Stimulus parameters
        //
        public const string ParameterNameDCMagnitude = "DC Magnitude";
        /// <summary>
        /// Paired with the AC phase below; the DC magnitude is the single value above it.
        /// </summary>
        public const string ParameterNameACMagnitude = "AC Magnitude";
        public const string ParameterNameACPhase = "AC Phase";

        /// <summary>
        /// Parameter names shared by the periodic and damped source shapes.
        /// </summary>
        public const string ParameterNameOffset = "Offset";
        public const string ParameterNameAmplitude = "Amplitude";
        public const string ParameterNameFrequency = "Frequency";
        /// <summary>
        /// "Delay" here and "Time Delay" further down are different names.
        /// </summary>
        public const string ParameterNameDelay = "Delay";
        public const string ParameterNameDampingFactor = "Damping Factor";
        /// <summary>
        /// The constant's name says phase delay, but its value is just "Phase".
        /// </summary>
        public const string ParameterNamePhaseDelay = "Phase";

        /// <summary>
        /// Values for a pulse-shaped source.
        /// </summary>
        public const string ParameterNameInitialValue = "Initial Value";
        public const string ParameterNamePulsedValue = "Pulsed Value";
        public const string ParameterNameDelayTime = "Time Delay";
        public const string ParameterNameRiseTime = "Rise Time";
        public const string ParameterNameFallTime = "Fall Time";
        public const string ParameterNamePulseWidth = "Pulse Width";
        public const string ParameterNamePeriod = "Period";

        /// <summary>
        /// Rise and fall timings for an exponential-shaped source.
        /// </summary>
        public const string ParameterNameRiseDelay = "Rise Delay Time";
        public const string ParameterNameFallDelay = "Fall Delay Time";
        public const string ParameterNameRiseTimeConst = "Rise Time Constant";
        public const string ParameterNameFallTimeConst = "Fall Time Constant";

        /// <summary>
        /// The value uses a hyphen: "Time-Value Pairs".
        /// </summary>
        public const string ParameterNameTimeValuePairs = "Time-Value Pairs";
        public const string ParameterNameEquation = "Equation";

        /// <summary>
        /// Parameters for a frequency-modulated source, plus an area factor.
        /// </summary>
        public const string ParameterNameCarrierFreq = "Carrier Frequency";
        public const string ParameterNameModIndex = "Modulation Index";
        public const string ParameterNameSignalFreq = "Signal Frequency";
        public const string ParameterNameArea = "Area Factor";

        /// <summary>
        /// Starts with a carriage return and lists only OFF, unlike InitCondDropDownText, which
        /// lists OFF and ON.
        /// </summary>
        public const string StartCondDropDownText = "\rOFF";
        public const string ParameterNameStartCond = "Starting Condition";
        public const string ParameterNameInitialVBE = "Initial B-E Voltage";
        public const string ParameterNameInitialVCE = "Initial C-E Voltage";
        public const string ParameterNameInitialVDS = "Initial D-S Voltage";
        public const string ParameterNameInitialVGS = "Initial G-S Voltage";
        public const string ParameterNameInitialVBS = "Initial B-S Voltage";

        /// <summary>
        /// Geometry parameters of a MOSFET-style device.
        /// </summary>
        public const string ParameterNameDrainArea = "Drain Area";
        public const string ParameterNameSourceArea = "Source Area";
        public const string ParameterNameDrainPerimeter = "Drain Perimeter";
        public const string ParameterNameSourcePerimeter = "Source Perimeter";
        public const string ParameterNameNRD = "NRD";
        public const string ParameterNameNRS = "NRS";
        public const string ParameterNameTemperature = "Temperature";

        /// <summary>
        /// Plain dimension names, "Length" and "Width".
        /// </summary>
        public const string ParameterNameLength = "Length";
        public const string ParameterNameWidth = "Width";

        // Model Type: SIM, Model kind values:
        public const string KindGeneral = "General";
        /// <summary>
        /// The values a model's Kind can take, apart from KindGeneral just above.
        /// </summary>
        public const string KindTransistor = "Transistor";
        public const string KindVoltageSource = "Voltage Source";
        public const string KindCurrentSource = "Current Source";
        public const string KindInitialCondition = "Initial Condition";
        public const string KindTransmissionLine = "Transmission Line";
        public const string KindSwitch = "Switch";

        // model.Kind = General
        public const string SubKindResistor = "Resistor";
        /// <summary>
        /// Sub-kind values listed under the General kind.
        /// </summary>
        public const string SubKindCapacitor = "Capacitor";
        public const string SubKindCoupledInductors = "Coupled Inductors";
        public const string SubKindDiode = "Diode";
        public const string SubKindGenericEditor = "Generic Editor";
        public const string SubKindInductor = "Inductor";
        public const string SubKindPotentiometer = "Potentiometer";
        /// <summary>
        /// The semiconductor variants put the qualifier in brackets with no space, as in
        /// "Capacitor(Semiconductor)".
        /// </summary>
        public const string SubKindSemiconductorCap = "Capacitor(Semiconductor)";
        public const string SubKindSemiconductorRes = "Resistor(Semiconductor)";
        public const string SubKindSubcircuit = "Spice Subcircuit";
        public const string SubKindVariableRes = "Resistor(Variable)";

        // model.Kind = Transistor
        public const string SubKindBJT = "BJT";
        /// <summary>
        /// Sub-kind values listed under the Transistor kind.
        /// </summary>
        public const string SubKindJFET = "JFET";
        public const string SubKindMESFET = "MESFET";
        public const string SubKindMOSFET = "MOSFET";

        // model.Kind = Voltage Source || Current Source
        public const string SubKindCurrentControlled = "Current-Controlled";
        /// <summary>
        /// Values listed under the voltage and current source kinds.
        /// </summary>
        public const string SubKindDCSource = "DC Source";
        public const string SubKindExponential = "Exponential";
        public const string SubKindIc = "Set Initial Condition";
        public const string SubKindNodeSet = "Initial Node Voltage Guess";
        public const string SubKindLossless = "Lossless";
        public const string SubKindLossy = "Lossy";
        public const string SubKindPiecewiseLinear = "Piecewise Linear";
        public const string SubKindPulse = "Pulse";
        public const string SubKindSinusoidal = "Sinusoidal";
        public const string SubKindSingleFM = "Single-Frequency FM";
        public const string SubKindUniform = "Uniform Distributed RC";
        public const string SubKindVoltageControlled = "Voltage-Controlled";
        public const string SubKindEquation = "Equation";
    }
}
