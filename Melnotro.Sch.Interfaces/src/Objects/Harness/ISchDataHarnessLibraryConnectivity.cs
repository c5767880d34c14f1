/*
 * Declares the shared base for rectangle-shaped harness objects tied to a library: cables, shields
 * and twists derive from it. It stores library identity strings through Get and Set pairs and a
 * combined list of connected wire unique ids.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLibraryConnectivity object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLibraryConnectivity).
    /// </summary>
    public interface ISchDataHarnessLibraryConnectivity : ISchDataRectangle, ISchDataLibraryComponent
    {
        string GetVaultGUID();
        void SetVaultGUID(string value);
        string GetItemGUID();
        void SetItemGUID(string value);
        string GetRevisionGUID();
        void SetRevisionGUID(string value);
        string GetDesignItemId();
        void SetDesignItemId(string value);
        string GetSourceLibraryName();
        void SetSourceLibraryName(string value);
        string GetLibraryPath();
        void SetLibraryPath(string value);
        string GetLibReference();
        void SetLibReference(string value);
        bool GetUseLibraryName();
        void SetUseLibraryName(bool value);
        string GetDatabaseTableName();
        void SetDatabaseTableName(string value);
        /// <summary>
        /// The combined list is read-only and can also be read by index with
        /// CombinedConnectedWiresUniqueIdsCount and CombinedConnectedWireUniqueId;
        /// ResetCombinedConnectedWiresUniqueIds is the only member on this interface that changes
        /// it.
        /// </summary>
        IReadOnlyList<string> CombinedConnectedWiresUniqueIds { get; }
        int CombinedConnectedWiresUniqueIdsCount();
        string CombinedConnectedWireUniqueId(int index);
        void ResetCombinedConnectedWiresUniqueIds();
    }
}
