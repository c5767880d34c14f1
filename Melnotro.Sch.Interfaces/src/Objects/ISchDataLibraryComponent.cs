/*
 * Declares the library-link fields a component role carries, each with a setter: vault, item and
 * revision GUIDs, design item ID, library reference, source library name and path, and database
 * table name.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: library component.
    /// </summary>
    public interface ISchDataLibraryComponent
    {
        string GetDatabaseTableName();
        string GetDesignItemId();
        string GetItemGUID();
        string GetLibReference();
        string GetLibraryPath();
        string GetRevisionGUID();
        string GetSourceLibraryName();
        /// <summary>
        /// The same names appear as properties on ISchDataObjectDefinition, which adds
        /// UseDBTableName, TargetFileName and a hash.
        /// </summary>
        bool GetUseLibraryName();
        string GetVaultGUID();
        void SetDatabaseTableName(string argValue);
        void SetDesignItemId(string argValue);
        void SetItemGUID(string argValue);
        void SetLibReference(string argValue);
        void SetLibraryPath(string argValue);
        void SetRevisionGUID(string argValue);
        void SetSourceLibraryName(string argValue);
        void SetUseLibraryName(bool argValue);
        void SetVaultGUID(string argValue);
    }
}
