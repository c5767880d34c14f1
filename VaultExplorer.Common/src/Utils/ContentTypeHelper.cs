/*
 * Finds the content type of the items a folder of a given type holds, using a fixed table from
 * folder type GUID to content type GUID. ContentTypeGuidByFolderTypeGuid is the only reader of the
 * table. GetFriendlyContentTypeByFolderTypeGuid turns its answer into a display name, and
 * IsAddItemSupported treats any mapped folder type, given a vault, as one items may be added to. A
 * null or unlisted folder type GUID is never an error: it gives null, an empty name or false.
 */
using System;
using System.Collections.Generic;
using EDMS_ConstantGUIDs;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The content type of the items a folder type holds (a library or catalog of one kind of item).
    /// </summary>
    public static class ContentTypeHelper
    {
        /// <summary>
        /// Keys are compared ordinally with case ignored, so a folder type GUID matches whether it
        /// is written in upper or lower case. The collection initializer calls Add, so listing a
        /// folder type twice throws when the class is first used instead of keeping either entry. A
        /// folder type missing from the table has no content type.
        /// </summary>
        private static readonly Dictionary<string, string> contentTypeByFolderType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { Consts.cFolderTypeGUID_ComponentLibrary, Consts.cContentTypeGUID_Component },
            { Consts.cFolderTypeGUID_PCBComponentLibrary, Consts.cContentTypeGUID_PcbComponent },
            { Consts.cFolderTypeGUID_SchematicSymbolLibrary, Consts.cContentTypeGUID_Symbol },
            { Consts.cFolderTypeGUID_PCB3dModelLibrary, Consts.cContentTypeGUID_Pcb3dModel },
            { Consts.cFolderTypeGUID_3dLibrary, Consts.cContentTypeGUID_3dModel },
            { Consts.cFolderTypeGUID_SchematicSheetsCatalog, Consts.cContentTypeGUID_SchematicSheet },
            { Consts.cFolderTypeGUID_SchematicTemplatesCatalog, Consts.cContentTypeGUID_SchematicTemplate },
            { Consts.cFolderTypeGUID_SimulationModelsLibrary, Consts.cContentTypeGUID_SimulationModel },
            { Consts.cFolderTypeGUID_SignalIntegrityModelsLibrary, Consts.cContentTypeGUID_SiModel },
            { Consts.cFolderTypeGUID_OutputjobsCatalog, Consts.cContentTypeGUID_Outputjob },
            { Consts.cFolderTypeGUID_PartChoiceList, Consts.cContentTypeGUID_PartChoiceList },
            { Consts.cFolderTypeGUID_DesignReuseBlocksCatalog, Consts.cContentTypeGUID_ReuseBlock },
            { Consts.cFolderTypeGUID_SchematicSnippetsCatalog, Consts.cContentTypeGUID_SchematicSnippet },
            { Consts.cFolderTypeGUID_PCBSnippetsCatalog, Consts.cContentTypeGUID_PCBSnippet },
            { Consts.cFolderTypeGUID_DataClassCatalog, Consts.cContentTypeGUID_DataClass },
            { Consts.cFolderTypeGUID_DeviceClassCatalog, Consts.cContentTypeGUID_DeviceClass },
            { Consts.cFolderTypeGUID_TextDocumentLibrary, Consts.cContentTypeGUID_RichText },
            { Consts.cFolderTypeGUID_BinaryCatalog, Consts.cContentTypeGUID_BinaryFile },
            { Consts.cFolderTypeGUID_ScriptCatalog, Consts.cContentTypeGUID_Script },
            { Consts.cFolderTypeGUID_BOMTemplateCatalog, Consts.cContentTypeGUID_BOMTemplate },
            { Consts.cFolderTypeGUID_MelnotroLayerstackCatalog, Consts.cContentTypeGUID_MelnotroLayerstack },
            { Consts.cFolderTypeGUID_DatasheetCatalog, Consts.cContentTypeGUID_Datasheet },
            { Consts.cFolderTypeGUID_ProjectTemplateCatalog, Consts.cContentTypeGUID_ProjectTemplate },
            { Consts.cFolderTypeGUID_ProjectCatalog, Consts.cContentTypeGUID_Project },
            { Consts.cFolderTypeGUID_ComponentTemplateCatalog, Consts.cContentTypeGUID_ComponentTemplate },
            { Consts.cFolderTypeGUID_HarnessWiringTemplateCatalog, Consts.cContentTypeGUID_HarnessWiringTemplate },
            { Consts.cFolderTypeGUID_HarnessLayoutTemplateCatalog, Consts.cContentTypeGUID_HarnessLayoutTemplate },
            { Consts.cFolderTypeGUID_MorfikPackageCatalog, Consts.cContentTypeGUID_MorfikPackage },
            { Consts.cFolderTypeGUID_WebContentLibrary, Consts.cContentTypeGUID_WebItem },
        };

        /// <summary>Null for a folder type that holds items of no one content type.</summary>
        public static string ContentTypeGuidByFolderTypeGuid(string folderTypeGuid) =>
            folderTypeGuid != null && contentTypeByFolderType.TryGetValue(folderTypeGuid, out var contentTypeGuid) ? contentTypeGuid : null;

        /// <summary>The friendly name of the content type a folder type holds ("Component" ...); empty for none.</summary>
        public static string GetFriendlyContentTypeByFolderTypeGuid(string folderTypeGuid)
        {
            // This goes through the table lookup, so a null folder type GUID and one missing from
            // the table both come back as null here.
            var contentTypeGuid = ContentTypeGuidByFolderTypeGuid(folderTypeGuid);
            // Only a mapped content type reaches the host's name lookup. Otherwise the empty
            // string is returned, so callers can show the result without checking for null.
            return contentTypeGuid == null ? string.Empty : Constants.Constants.GetFriendlyNameFromContentTypeGUID(contentTypeGuid);
        }

        /// <summary>Whether items can be added to a folder of the type (it holds items of one content type).</summary>
        public static bool IsAddItemSupported(Rt_EDMS.IEDMS_Vault vault, string folderTypeGuid) =>
            vault != null && ContentTypeGuidByFolderTypeGuid(folderTypeGuid) != null;
    }
}
