/*
 * Holds a datasheet's vault location (vault, item, file name and caption) for a component item,
 * plus a Result flag, and IsNotEmpty tests whether all of it is filled.
 */
namespace Melnotro.Sch.Base.Utils
{
    public class DatasheetVault
    {
        public string ComponentItemGUID { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string VaultGUID { get; set; } = string.Empty;
        public string ItemGUID { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;

        public DatasheetVault()
        { }

        public DatasheetVault(string componentItemGUID, string caption, string vaultGUID, string dataSheetItemGUID, string fileName)
        {
            ComponentItemGUID = componentItemGUID;
            Caption = caption;
            VaultGUID = vaultGUID;
            ItemGUID = dataSheetItemGUID;
            FileName = fileName;
        }

        public DatasheetVault(DatasheetVault other)
        {
            ComponentItemGUID = other.ComponentItemGUID;
            Caption = other.Caption;
            VaultGUID = other.VaultGUID;
            ItemGUID = other.ItemGUID;
            FileName = other.FileName;
            // The copy constructor also copies Result, which the five-argument constructor leaves
            // false.
            Result = other.Result;
        }

        public bool Result { get; set; }

        public bool IsNotEmpty()
        {
            // ComponentItemGUID is not checked. An instance with all four strings set but Result
            // false still returns false.
            return Result
                   && !string.IsNullOrEmpty(Caption)
                   && !string.IsNullOrEmpty(VaultGUID)
                   && !string.IsNullOrEmpty(ItemGUID)
                   && !string.IsNullOrEmpty(FileName);
        }
    }
}
