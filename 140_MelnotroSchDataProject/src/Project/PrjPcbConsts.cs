/*
 * String keys and section headers for project settings. The string values are what get matched, so
 * renaming a constant changes nothing, but changing a value changes the key.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class PrjPcbConsts
    {
        public const string ManagedProjectGuid = "ManagedProjectGUID";
        
        /// <summary>
        /// Same value as AltLibraryLinkFields.VaultGuid.
        /// </summary>
        public const string VaultGuid = "VaultGUID";
        
        /// <summary>
        /// Unlike the other keys it includes '=', so it is a full line prefix with the path after
        /// it.
        /// </summary>
        public const string PrefixDocumentPath = "DocumentPath=";
        
        public const string AllowPortNetNames = "AllowPortNetNames";
        
        public const string AllowSheetEntryNetNames = "AllowSheetEntryNetNames";
        
        public const string NetlistSinglePinNets = "NetlistSinglePinNets";
        
        public const string AppendSheetNumberToLocalNets = "AppendSheetNumberToLocalNets";
        
        public const string NameNetsHierarchically = "NameNetsHierarchically";
        
        public const string PowerPortNamesTakePriority = "PowerPortNamesTakePriority";
        
        public const string AutoSheetNumbering = "AutoSheetNumbering";
        
        public const string AutoCrossReferences = "AutoCrossReferences";
        
        public const string NewIndexingOfSheetSymbols = "NewIndexingOfSheetSymbols";
        
        public const string HierarchyMode = "HierarchyMode";
        
        public const string PinSwapByNetlabel = "PinSwapBy_Netlabel";
        
        public const string PinSwapByPin = "PinSwapBy_Pin";
        
        public const string ChannelRoomNamingStyle = "ChannelRoomNamingStyle";
        
        public const string ChannelDesignatorFormatString = "ChannelDesignatorFormatString";
        
        /// <summary>
        /// Keep this value exactly as written; it differs in spelling from the constant name, and
        /// only the value is matched.
        /// </summary>
        public const string ChannelRoomLevelSeparator = "ChannelRoomLevelSeperator";
        
        /// <summary>
        /// The bracketed values here and for NetInfos and UniqueIdsMappings are whole section
        /// header lines, not keys.
        /// </summary>
        public const string ERCConnectionMatrix = "[ERC Connection Matrix]";
        
        public const string NetInfosSectionName = "[NetInfos]";
        
        /// <summary>
        /// Record name and field keys that go with the NetInfos section.
        /// </summary>
        public const string NetInfosSectionRecordName = "Net";
        
        public const string NetInfosSectionRecordNetName = "NetName";
        
        public const string NetInfosSectionRecordNetColor = "NetColor";
        
        public const string UniqueIdsMappingsSectionName = "[UniqueIdsMappings]";
        
        /// <summary>
        /// Record name and field keys that go with the UniqueIdsMappings section.
        /// </summary>
        public const string UniqueIdsMappingsSectionRecordName = "Mapping";
        
        public const string UniqueIdsMappingsSectionRecordSchHandle = "SchHandle";
        
        public const string UniqueIdsMappingsSectionRecordUniqueIdMapping = "UniqueIdMapping";
        
        public const string CrossRefSheetStyle = "CrossRefSheetStyle";
        
        public const string CrossRefLocationStyle = "CrossRefLocationStyle";
        
        public const string CrossRefPorts = "CrossRefPorts";
        
        public const string CrossRefCrossSheets = "CrossRefCrossSheets";
        
        public const string CrossRefSheetEntries = "CrossRefSheetEntries";
        
        public const string CrossRefFollowFromMainSettings = "CrossRefFollowFromMainSettings";

        public const string SortOrder = "SortOrder";

        public const string SortLocation = "SortLocation";

        public const string ReplaceSubparts = "ReplaceSubparts";

        public const string PackageCompletion = "PackageCompletion";

        public const string PhysicalNamingFormat = "PhysicalNamingFormat";

        public const string GlobalIndexSortOrder = "GlobalIndexSortOrder";

        public const string GlobalIndexSortLocation = "GlobalIndexSortLocation";
    }
}
