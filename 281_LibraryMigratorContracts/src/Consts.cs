/*
 * Gathers shared constant values: placeholder parameter values, system parameter names, parameter
 * type display names and a list of default naming-scheme templates. The const strings are copied
 * into the assemblies that use them when those are compiled, so changing one means rebuilding its
 * users; DefaultNamingSchemes is static readonly and is not copied that way.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Contracts
{
    public static class Consts
    {
        /// <summary>
        /// NaN never equals anything, itself included, so code must test for this marker with
        /// double.IsNaN and not with ==.
        /// </summary>
        public const double UndefinedRealValue = double.NaN;

        public const string ServerName = "LibraryMigrator";

        public const string ParameterValueAuto = "<Auto>";
        public const string ParameterValueSkip = "<Skip>";
        public const string ParameterValueNone = "None";

        /// <summary>
        /// LibrarySettings.GetAvailableUniqueFieldList leaves this name out of the unique-field
        /// choices, matching it through Utils.IsSameText.
        /// </summary>
        public const string SystemParameterNameID = "ID";
        public const string SystemParameterNameName = "Name";
        public const string SystemParameterNameComment = "Comment";
        public const string SystemParameterNameSymbolName = "Symbol Name";
        public const string SystemParameterNameDescription = "Description";
        public const string SystemParameterNameComponentType = "Component Type";
        public const string SystemParameterNameHRID = "HRID";
        public const string SystemParameterNameLifeCycle = "LifeCycle";
        public const string SystemParameterNamePartDescription = "Part Description";
        public const string SystemParameterNameDesignItemID = "Design Item ID";
        public const string SystemParameterNameComponentName = "Component Name";
        public const string SystemParameterNameComponentNameMacros = "[ComponentName]";

        public const string ParameterTypeNameText = "Text";
        public const string ParameterTypeNameVoltage = "Voltage";
        public const string ParameterTypeNameCurrent = "Current";
        public const string ParameterTypeNameResistance = "Resistance";
        public const string ParameterTypeNameConductance = "Conductance";
        public const string ParameterTypeNameCapacitance = "Capacitance";
        public const string ParameterTypeNameInductance = "Inductance";
        public const string ParameterTypeNamePower = "Power";
        public const string ParameterTypeNameFrequency = "Frequency";
        public const string ParameterTypeNameTemperature = "Temperature";
        public const string ParameterTypeNameDecibels = "Decibels";
        public const string ParameterTypeNamePercent = "Percent";
        /// <summary>
        /// The millimetre type keeps its unit in the text, while the metre type below is just
        /// "Length", so any lookup by name must use these exact strings.
        /// </summary>
        public const string ParameterTypeNameLengthMillimetre = "Length (mm)";
        public const string ParameterTypeNameLengthMetre = "Length";
        public const string ParameterTypeNameMass = "Mass";
        public const string ParameterTypeNameTime = "Time";
        public const string ParameterTypeNameInteger = "Integer";
        public const string ParameterTypeNameDecimal = "Decimal";
        public const string ParameterTypeNameSquare = "Square";
        public const string ParameterTypeNameBit = "Bit";

        public const string ParameterTypeNameCandela = "Candela";
        public const string ParameterTypeNameLumen = "Lumen";
        public const string ParameterTypeNameTesla = "Tesla";
        public const string ParameterTypeNamePascal = "Pascal";
        public const string ParameterTypeNameBar = "Bar";
        public const string ParameterTypeNamePsi = "Psi";
        public const string ParameterTypeNameJoule = "Joule";
        public const string ParameterTypeNameRpm = "Rotations per minute";
        public const string ParameterTypeNameTemperatureCoefficient = "Temperature coefficient";

        /// <summary>
        /// Seven templates, each ending in a braced counter pattern such as {000000} or {A00000}.
        /// Callers see them through IReadOnlyList, and because the field is static readonly, the
        /// reference cannot be replaced and one shared list serves every caller.
        /// </summary>
        public static readonly IReadOnlyList<string> DefaultNamingSchemes = new List<string>()
        {
            "$COMPONENT_NAME-{000000}",
            "$CONTENT_TYPE_CODE-001-{000000}",
            "$CONTENT_TYPE_CODE-$COMPONENT_NAME-001-{000000}",
            "$COMPONENT_NAME-$CONTENT_TYPE_CODE-001-{000000}",
            "$CONTENT_TYPE_CODE-001-{A00000}",
            "$FOLDER_TYPE_CODE-001-{000000}",
            "$FOLDER_TYPE_CODE-001-{A00000}",
        };
    }
}
