using System;
using System.Collections.Generic;
using EDMS_ConstantGUIDs;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// What a file dropped on the explorer is released as: the document extension of a content type
    /// (its model file's), with the dot.
    /// </summary>
    public static class ExternalDropHelper
    {
        private static readonly Dictionary<string, string> docExtByContentType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { Consts.cContentTypeGUID_SimulationModel, ".SimModel" },
            { Consts.cContentTypeGUID_Symbol, ".SchLib" },
            { Consts.cContentTypeGUID_PcbComponent, ".PcbLib" },
            { Consts.cContentTypeGUID_SchematicSheet, ".SchDoc" },
            { Consts.cContentTypeGUID_Outputjob, ".OutJob" },
        };

        /// <summary>The content type's document extension (empty for a type with none).</summary>
        public static string GetDocExtByContentTypeGUID(string contentTypeGuid) =>
            contentTypeGuid != null && docExtByContentType.TryGetValue(contentTypeGuid, out var ext) ? ext : string.Empty;
    }
}
