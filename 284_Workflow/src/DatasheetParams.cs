/*
 * Attribute key names for a datasheet file. Names and values differ: Size is "FileSize" and
 * ShortFileName is "FileName".
 */
namespace Workflow
{
    internal static class DatasheetParams
    {
        public const string Size = "FileSize";
        public const string ShortFileName = "FileName";
        public const string Caption = "Caption";
        public const string Hash = "FileHash";
        public const string VaultGuid = "VaultGuid";
        public const string ItemGuid = "ItemGuid";
        public const string AltPath = "AltPath";
    }
}
