/*
 * Field name strings for an alternate library link: how the library is identified, the symbol and
 * design item, library and database table names each with a Use flag, the vault, item and revision
 * GUIDs, and the footprint with an IsSameFootprint flag. VaultGuid has the same value as
 * PrjPcbConsts.VaultGuid.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class AltLibraryLinkFields
    {
        public const string LibIdentifierKind = "LibIdentifierKind";
        
        public const string LibraryIdentifier = "LibraryIdentifier";
        
        public const string SymbolReference = "SymbolReference";
        
        public const string DesignItemId = "DesignItemID";
        
        public const string UseLibraryName = "UseLibraryName";
        
        public const string SourceLibraryName = "SourceLibraryName";
        
        public const string UseDbTableName = "UseDBTableName";
        
        public const string DatabaseTableName = "DatabaseTableName";
        
        public const string VaultGuid = "VaultGUID";
        
        public const string ItemGuid = "ItemGUID";
        
        public const string RevisionGuid = "RevisionGUID";
        
        public const string Footprint = "Footprint";
        
        public const string IsSameFootprint = "IsSameFootprint";
    }
}
