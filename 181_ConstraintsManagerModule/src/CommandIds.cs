/*
 * Holds the module's command names as string constants, each equal to its own identifier, so code
 * that registers, runs or forwards a command uses one spelling. Being const, the values are copied
 * into every use when compiled. Changing a value changes the name that the host and the views see,
 * so both sides must agree on it.
 */
namespace ConstraintsManager.Module
{
    /// <summary>
    /// The names of the module's commands as the host runs them (Module:Command) and the
    /// document views' command proxies know them.
    /// </summary>
    internal static class CommandIds
    {
        public const string AddConstraint = "AddConstraint";
        public const string ChangeMeasurementUnits = "ChangeMeasurementUnits";
        public const string CreateNewDocument = "CreateNewDocument";
        /// <summary>
        /// The four cross-probe names are separate commands, not aliases, and a caller must use the
        /// exact one it means.
        /// </summary>
        public const string CrossProbe = "CrossProbe";
        public const string CrossProbeChoose = "CrossProbeChoose";
        public const string CrossProbeToConstraint = "CrossProbeToConstraint";
        public const string CrossProbeToRule = "CrossProbeToRule";
        public const string EditConstraint = "EditConstraint";
        public const string ImportFromSchematicDirectives = "ImportFromSchematicDirectives";
        public const string LoadTemplateFromFile = "LoadTemplateFromFile";
        public const string LoadTemplateFromVault = "LoadTemplateFromVault";
        public const string MigrateProjectToConstraintManagerFlow = "MigrateProjectToConstraintManagerFlow";
        public const string OpenFromFile = "OpenFromFile";
        public const string OpenFromVault = "OpenFromVault";
        public const string OpenPcbConstraintsManager = "OpenPcbConstraintsManager";
        public const string OpenSchConstraintsManager = "OpenSchConstraintsManager";
        public const string Redo = "Redo";
        public const string RemoveConstraint = "RemoveConstraint";
        public const string RunDrcRulesCheck = "RunDrcRulesCheck";
        public const string Save = "Save";
        public const string SaveCopyToVault = "SaveCopyToVault";
        public const string SaveTemplateToFile = "SaveTemplateToFile";
        public const string SaveToFile = "SaveToFile";
        public const string SaveToVault = "SaveToVault";
        public const string ShowCustomScopes = "ShowCustomScopes";
        public const string ShowDefaultValues = "ShowDefaultValues";
        public const string ShowOnlyObjectsCustomValues = "ShowOnlyObjectsCustomValues";
        /// <summary>
        /// SwitchMeasurement, ToggleMeasurement and ChangeMeasurementUnits are three distinct
        /// strings and so three distinct commands.
        /// </summary>
        public const string SwitchMeasurement = "SwitchMeasurement";
        public const string Synchronize = "Synchronize";
        public const string ToggleMeasurement = "ToggleMeasurement";
        public const string Undo = "Undo";
        public const string Validate = "Validate";
    }
}
