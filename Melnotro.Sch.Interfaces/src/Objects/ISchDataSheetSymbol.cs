/*
 * Extends a rectangular entry container with the fields of a sheet symbol, each read and written
 * through a Get/Set method pair rather than a property: identity strings for the design item,
 * item, revision and vault, the sheet name and file name objects, the symbol type, solidity and
 * whether hidden fields show.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SheetSymbol object (implemented by Melnotro.Sch.DataModel's SchDataSheetSymbol).
    /// </summary>
    public interface ISchDataSheetSymbol : ISchDataRectangularEntryContainer
    {
        string GetDesignItemId();
        bool GetIsSolid();
        string GetItemGUID();
        string GetRevisionGUID();
        string GetRevisionName();
        /// <summary>
        /// The sheet file name and sheet name are objects of their own types, not strings, so the
        /// setters swap in whole objects.
        /// </summary>
        ISchDataSheetFileName GetSheetFileName();
        ISchDataSheetName GetSheetName();
        bool GetShowHiddenFields();
        string GetSourceLibraryName();
        TSheetSymbolType GetSymbolType();
        string GetVaultGUID();
        void SetDesignItemId(string argValue);
        void SetIsSolid(bool argValue);
        void SetItemGUID(string argValue);
        void SetRevisionGUID(string argValue);
        void SetRevisionName(string argValue);
        void SetSheetFileName(ISchDataSheetFileName argValue);
        void SetSheetName(ISchDataSheetName argValue);
        void SetShowHiddenFields(bool argValue);
        void SetSourceLibraryName(string argValue);
        void SetSymbolType(TSheetSymbolType argValue);
        void SetVaultGUID(string argValue);
        /// <summary>
        /// The handle has only a getter, with no matching setter.
        /// </summary>
        string GetHandle();
    }
}
