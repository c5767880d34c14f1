using System.Linq;

namespace VaultExplorer.Common.Constants
{
    /// <summary>
    /// The vault explorer's fixed vault values.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The GUIDs of the parameter types the vault knows (text, bytes, date, logic, long, integer,
        /// float, double, metric, frequency, inductance, voltage, current, resistance, power,
        /// capacitance, time).
        /// </summary>
        public static readonly string[] CAvailableParameterTypeGUIDs =
        {
            "4884412E-AAD1-4E69-922A-23C1C75250B1",
            "28379228-D94F-4F3B-8038-3FE85C36E292",
            "BC2897DA-2143-4E76-8318-50A159276C56",
            "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50",
            "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C",
            "0629FA77-BB3E-4045-91F0-CC1164D3D0AA",
            "DE23CE7F-95E4-475E-85A6-1F1B632FCE41",
            "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB",
            "A40E567D-1324-4823-8379-FB7E896E18B9",
            "E8BEA88F-C77E-4170-AA20-C18311195A8F",
            "F4CAEC49-EE33-46C9-AF4A-260721F7AA26",
            "AB1C0C5E-0234-4A88-9ADD-184638343C79",
            "5A9430B6-0CEE-4421-9B4D-C4D85138E548",
            "935791AE-95D8-4D5E-B810-E9B66A56E5A5",
            "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E",
            "53176ED9-426D-47B6-A321-17B6CBE8A274",
            "9235072D-7541-4D79-BF65-C15ECBB62700",
        };

        /// <summary>
        /// A part request's parameters that do not become parameters of the component made from it
        /// (its parts become the component's model choices).
        /// </summary>
        /// <summary>
        /// A content type's name for the user, from the vault's constant of that GUID (its name's
        /// words: "PcbComponent" reads "Pcb Component"); the GUID itself when the vault names none.
        /// </summary>
        /// <summary>The friendly content types of the folders a library can be imported into (its components).</summary>
        public static readonly string[] ImportLibraryPossibilityForFolders = { "Component" };

        /// <summary>The folder type of a managed project's folder.</summary>
        public const string PROJ_TYPE_GUID = EDMS_ConstantGUIDs.Consts.cFolderTypeGUID_Project;

        /// <summary>The folder type of a components folder.</summary>
        public const string COMPONENTS_FOLDER_TYPE_GUID = EDMS_ConstantGUIDs.Consts.cFolderTypeGUID_ComponentLibrary;

        /// <summary>The folder types no one adds as a subfolder: the vault's zones and the content cart.</summary>
        public static readonly string[] CFolderTypesExcludeGUIDs =
            typeof(EDMS_ConstantGUIDs.Consts).GetFields()
                .Where(f => f.Name.StartsWith("cFolderTypeGUID_", System.StringComparison.Ordinal)
                            && (f.Name.EndsWith("Zone", System.StringComparison.Ordinal) || f.Name == "cFolderTypeGUID_ContentCart"))
                .Select(f => (string)f.GetValue(null)).ToArray();

        /// <summary>The place of each folder type in the subfolder menu: the order the vault's constants declare them.</summary>
        public static readonly System.Collections.Generic.Dictionary<string, int> CFolderTypesPositionOrder =
            typeof(EDMS_ConstantGUIDs.Consts).GetFields()
                .Where(f => f.Name.StartsWith("cFolderTypeGUID_", System.StringComparison.Ordinal))
                .Select(f => (string)f.GetValue(null)).Distinct(System.StringComparer.OrdinalIgnoreCase)
                .Select((guid, index) => new { guid, index })
                .ToDictionary(p => p.guid, p => p.index, System.StringComparer.OrdinalIgnoreCase);

        public static string GetFriendlyNameFromContentTypeGUID(string contentTypeGuid)
        {
            const string prefix = "cContentTypeGUID_";
            foreach (var field in typeof(EDMS_ConstantGUIDs.Consts).GetFields())
            {
                if (field.Name.StartsWith(prefix, System.StringComparison.Ordinal)
                    && string.Equals(field.GetValue(null) as string, contentTypeGuid, System.StringComparison.OrdinalIgnoreCase))
                    return System.Text.RegularExpressions.Regex.Replace(field.Name.Substring(prefix.Length), "(?<=[a-z0-9])(?=[A-Z])", " ");
            }
            return contentTypeGuid;
        }

        public static readonly string[] CParamNamesNotTransmittedToCMPLib =
        {
            "Parts",
            "Attachments",
        };
    }
}
