/*
 * String constants that name the server, its panel view, the document kind, the file extension and
 * the binary file type. Nested classes hold the global command names, the command parameter keys
 * and the command names for the command proxy. ICommandProxyManager registers, tests and runs
 * commands by name, so a command works only when the same text is used to register it and to
 * execute it.
 */
namespace Melnotro.VariantManager.Contracts.Helpers
{
    public class Consts
    {
        public const string ServerName = "VariantManager";
        public const string ServerIdentity = "VM";
        public const string ServerPanelView = "VariantManagerPanelView";
        public const string DocKind = "VariantManager";
        /// <summary>
        /// The leading dot is part of the value.
        /// </summary>
        public const string RegularDocExtension = ".vm";
        public const string BinaryFileType = "BINARY";

        public static class GlobalCommand
        {
            public const string UndoCommand = "Undo";
            public const string RedoCommand = "Redo";
        }

        public static class CommandParameters
        {
            public const string ProjectName = "Project";
            public const string Designator = "Designator";
        }

        public static class CommandProxyManagerCommands
        {
            public const string OpenManagerDocumentCommand = "OpenVariantManagerDocument";
            public const string SaveCommand = "SaveVariantsToProject";
            public const string SaveToFileCommand = "SaveVariantsToFile";
        }
    }
}
