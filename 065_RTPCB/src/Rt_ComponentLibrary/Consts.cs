/*
 * Holds string constants and two read-only tables that map each system parameter kind and model
 * kind it lists to a fixed name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rt_ComponentLibrary
{
    public class Consts
    {
        /// <summary>
        /// These are const strings, so the compiler copies their values into every caller, and a
        /// changed value only reaches callers once they are rebuilt.
        /// </summary>
        public const string cSingleComponentEditorServer = "SingleComponentEditor";
        public const string cSwitchToBatchEditor = "SwitchToBatchEditor";
        public const string cSwitchFromBatchEditor = "SwitchFromBatchEditor";

        public const string cCreatedWithTemplate = "CreatedWithTemplate";
        public const string cSingleComponentEditorTemplate = "SingleComponentEditorTemplate";

        public const string cFolderWillBeCreatedGUID = "{692D27C4-47E9-4558-8F83-AA573822D446}";


        /// <summary>
        /// Wrapping the dictionary in ReadOnlyDictionary stops callers from adding or changing
        /// entries. Only Comment and Description are mapped, so the indexer throws
        /// KeyNotFoundException for any other kind.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSystemParameterKind, string> cSystemParameterNames =
            new ReadOnlyDictionary<TSystemParameterKind, string>(
                new Dictionary<TSystemParameterKind, string>()
                {
                    { TSystemParameterKind.eSystemParameter_Comment, "Comment" },
                    { TSystemParameterKind.eSystemParameter_Description, "Description" },
                });

        /// <summary>
        /// Maps SchLib to "SCHLIB" and PcbLib to "PCBLIB"; any other model kind is missing in the
        /// same way.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSystemModelKind, string> cSystemModelNames =
            new ReadOnlyDictionary<TSystemModelKind, string>(
                new Dictionary<TSystemModelKind, string>()
                {
                    { TSystemModelKind.eSystemModel_SchLib, "SCHLIB" },
                    { TSystemModelKind.eSystemModel_PcbLib, "PCBLIB" },
                });

        public const string cParameterNameHarnessConnectivityPlacing = "HarnessConnectivityPlacing";
        public const string cCommand_SaveComponentToConnectedWorkspace = "SaveComponentToConnectedWorkspace";
    }
}
