/*
 * Holds the text keys under which model parameters are looked up. Code that reads a parameter
 * matches the string value, not the constant's name, so changing a value changes which entry is
 * read.
 */
using System;

namespace ADFootprintModeler
{
    public static class ParameterConstants
    {
        public const String cParamWidth = "Width";
        public const String cParamHeight = "Height";
        public const String cParamStandoffHeight = "StandoffHeight";
        public const String cParamBodyWidth = "BodyWidth";
        /// <summary>
        /// This key starts with a lower-case letter, unlike its neighbours, and the wire-wound
        /// definition reads this same literal.
        /// </summary>
        public const String cParamBodyLength = "bodyLength";
        public const String cParamPinCount = "PinCount";
        public const String cParamPinCountD = "PinCountD";
        public const String cParamPinCountE = "PinCountE";
        public const String cParamLeadSpace = "LeadSpace";
        public const String cParamLeadSpan = "LeadSpan";
        public const String cParamLeadSpanD = "LeadSpanD";
        public const String cParamLeadSpanE = "LeadSpanE";
        /// <summary>
        /// These keys, like "BodyWidth" and "Height", match literals the wire-wound definition
        /// passes directly, so renaming only one side stops the lookup from finding the value.
        /// </summary>
        public const String cParamLeadLength = "LeadLength";
        public const String cParamLeadWidth = "LeadWidth";
        public const String cParamLeadWidth1 = "LeadWidth1";
        public const String cParamLeadWidth2 = "LeadWidth2";
        public const String cParamLeadPullBack = "LeadPullBack";
        public const String cParamPinHeight = "PinHeight";
        public const String cParamLeadThickness = "LeadThickness";
        public const String cParamLeadRadius = "LeadRadius";
        public const String cParamPitch = "Pitch";
        public const String cParamPitchE = "PitchE";
        public const String cParamPitchD = "PitchD";
        /// <summary>
        /// The key text is "AlpahAngle", and that exact string must appear in the parameter text
        /// for the value to be found.
        /// </summary>
        public const String cParamAlphaAngle = "AlpahAngle";
        public const String cParamColumnGridWidth = "ColumnGridWidth";
        public const String cParamRowGridWidth = "RowGridWidth";
        public const String cParamColumnCount = "ColumnCount";
        public const String cParamRowCount = "RowCount";
        public const String cParamBallDiameter = "BallDiameter";
        public const String cParamTerminationLength = "TerminationLength";
        public const String cParamThermalWidth = "ThermalWidth";
        public const String cParamThermalLength = "ThermalLength";
        /// <summary>
        /// These keys share names with the shared enums, but the constants are plain key strings,
        /// not enum values.
        /// </summary>
        public const String cParamChamferCorner = "ChamferCorner";
        public const String cParamTrimmedPins = "TrimmedPins";
        public const String cParamLargePins = "LargePins";
        public const String cParamTabOverhang = "TabOverhang";
        public const String cParamTabLength = "TabLength";
        public const String cParamTabWidth = "TabWidth";
        public const String cParamTabHeight = "TabHeight";
        public const String cParamDiameter = "Diameter";
        public const String cParamFilletRadius = "FilletRadius";
        public const String cParamDraftAngle = "DraftAngle";
        public const String cParamHullSideType = "HullSideType";
        public const String cParamMarkLocation = "MarkLocation";
        public const String cParamSubType = "SubType";
        public const String cParamPolarityPin = "PolarityPin";
        public const String cParamPackageCode = "PackageCode";
        public const String cParamLogoFile = "LogoFile";
    }
}
