using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    /// <summary>
    /// Harness library link stored as a rectangle: vault, item, revision and library reference
    /// fields, plus a lazily built list of connected wire ids. Subclasses supply the wires by
    /// overriding CollectAssociatedWiresUniqueIds; this class only caches and removes duplicates.
    /// </summary>
    public class SchDataHarnessLibraryConnectivity : SchDataRectangle, ISchDataHarnessLibraryConnectivity
    {
        private string vaultGUID = string.Empty;

        private string itemGUID = string.Empty;

        private string revisionGUID = string.Empty;

        private string designItemId = string.Empty;

        private string sourceLibraryName = string.Empty;

        private string libraryPath = string.Empty;

        private string libReference = string.Empty;

        private bool useLibraryName;

        private string databaseTableName = string.Empty;

        /// <summary>
        /// Null means the cache is stale. It is built on first read and kept until
        /// ResetCombinedConnectedWiresUniqueIds clears it, so it does not follow wire edits on its
        /// own.
        /// </summary>
        private List<string> combinedConnectedWiresUniqueIds;

        /// <inheritdoc />
        public string GetVaultGUID()
        {
            return vaultGUID;
        }

        /// <inheritdoc />
        public void SetVaultGUID(string value)
        {
            vaultGUID = value;
        }

        /// <inheritdoc />
        public string GetItemGUID()
        {
            return itemGUID;
        }

        /// <inheritdoc />
        public void SetItemGUID(string value)
        {
            itemGUID = value;
        }

        /// <inheritdoc />
        public string GetRevisionGUID()
        {
            return revisionGUID;
        }

        /// <inheritdoc />
        public void SetRevisionGUID(string value)
        {
            revisionGUID = value;
        }

        /// <inheritdoc />
        public string GetDesignItemId()
        {
            return designItemId;
        }

        /// <inheritdoc />
        public void SetDesignItemId(string value)
        {
            designItemId = value;
        }

        /// <inheritdoc />
        public string GetSourceLibraryName()
        {
            return sourceLibraryName;
        }

        /// <inheritdoc />
        public void SetSourceLibraryName(string value)
        {
            sourceLibraryName = value;
        }

        /// <inheritdoc />
        public string GetLibraryPath()
        {
            return libraryPath;
        }

        /// <inheritdoc />
        public void SetLibraryPath(string value)
        {
            libraryPath = value;
        }

        /// <inheritdoc />
        public string GetLibReference()
        {
            return libReference;
        }

        /// <inheritdoc />
        public void SetLibReference(string value)
        {
            libReference = value;
        }

        /// <inheritdoc />
        public bool GetUseLibraryName()
        {
            return useLibraryName;
        }

        /// <inheritdoc />
        public void SetUseLibraryName(bool value)
        {
            useLibraryName = value;
        }

        /// <inheritdoc />
        public string GetDatabaseTableName()
        {
            return databaseTableName;
        }

        /// <inheritdoc />
        public void SetDatabaseTableName(string value)
        {
            databaseTableName = value;
        }

        /// <summary>Gets a read-only list of unique IDs for all wires this <see cref="ISchDataLibraryComponent"/> is connected to.</summary>
        /// <remarks>
        ///     <para>The getter are regenerating the list on each call. Using this property inside tight loops can cause performance
        ///     degradation.</para>
        /// </remarks>
        public IReadOnlyList<string> CombinedConnectedWiresUniqueIds => GetCombinedConnectedWiresUniqueIds();

        /// <inheritdoc />
        public SchDataHarnessLibraryConnectivity(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        /// <inheritdoc />
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            // Only library link fields are copied. The wire id cache is left alone, so the target
            // builds its own cache from its own document.
            if (dataObject is ISchDataHarnessLibraryConnectivity dataCircuitConnectivity)
            {
                dataCircuitConnectivity.SetVaultGUID(GetVaultGUID());
                dataCircuitConnectivity.SetItemGUID(GetItemGUID());
                dataCircuitConnectivity.SetRevisionGUID(GetRevisionGUID());
                dataCircuitConnectivity.SetDesignItemId(GetDesignItemId());
                dataCircuitConnectivity.SetSourceLibraryName(GetSourceLibraryName());
                dataCircuitConnectivity.SetLibraryPath(GetLibraryPath());
                dataCircuitConnectivity.SetLibReference(GetLibReference());
                dataCircuitConnectivity.SetUseLibraryName(GetUseLibraryName());
                dataCircuitConnectivity.SetDatabaseTableName(GetDatabaseTableName());
            }
        }

        /// <inheritdoc />
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            vaultGUID = string.Empty;
            itemGUID = string.Empty;
            revisionGUID = string.Empty;
            designItemId = string.Empty;
            // A fresh object gets "*" for library name, path and reference and uses the library
            // name. The GUIDs, design item id and table name start empty.
            sourceLibraryName = "*";
            libraryPath = "*";
            libReference = "*";
            useLibraryName = true;
            databaseTableName = string.Empty;
        }

        /// <summary>Gets the count of wires this <see cref="ISchDataHarnessLibraryConnectivity"/> is connected to.</summary>
        /// <returns>The number of connected wires unique id.</returns>
        /// <remarks>Although <see cref="CombinedConnectedWiresUniqueIds"/> performs no deep copying, it needs to re-evaluate the
        /// list each time. Use this function instead of <see cref="CombinedConnectedWiresUniqueIds"/> to get the count of list entries.</remarks>
        public int CombinedConnectedWiresUniqueIdsCount()
        {
            return GetCombinedConnectedWiresUniqueIds().Count;
        }

        /// <summary>Gets the wire unique id at the specified zero-based index in the combined list of connections.</summary>
        /// <param name="index">The zero-based index of the wire's unique id to get.</param>
        /// <returns>The wire's unique id at the specified index.</returns>
        /// <remarks>Although <see cref="CombinedConnectedWiresUniqueIds"/> performs no deep copying, it needs to re-evaluate the
        /// list each time. Use this function instead of <see cref="CombinedConnectedWiresUniqueIds"/> to get individual list
        /// entries.</remarks>
        public string CombinedConnectedWireUniqueId(int index)
        {
            return GetCombinedConnectedWiresUniqueIds()[index];
        }

        /// <summary>Manually resets the cached collection of the combined connected wires unique ids.</summary>
        /// <remarks>
        ///     Calling this method it enforces to reevaluate the collection on next call of e.g. <see cref="CombinedConnectedWiresUniqueIds"/> property and individual functions.
        ///     Usually, this function need to be called when changed are being applied e.g. new wire has been added/deleted.
        /// </remarks>
        public void ResetCombinedConnectedWiresUniqueIds()
        {
            combinedConnectedWiresUniqueIds = null;
        }

        /// <summary>Gets a list of unique IDs for all wires this <see cref="ISchDataHarnessLibraryConnectivity"/> is connected to.</summary>
        /// <returns>List of unique IDs.</returns>
        private List<string> GetCombinedConnectedWiresUniqueIds()
        {
            // Once built, the same list instance is returned until reset, even if it was built
            // empty because no document was found.
            if (combinedConnectedWiresUniqueIds != null)
            {
                return combinedConnectedWiresUniqueIds;
            }

            // The cache is set before traversal so the callback below can append to it. An object
            // with no SchDataDocument caches an empty list.
            combinedConnectedWiresUniqueIds = new List<string>();
            if (GetDocument() is SchDataDocument document)
            {
                CollectAssociatedWiresUniqueIds(document, wireId =>
                {
                    // Duplicates are dropped with a linear Contains, so building the list costs
                    // O(n²) in the number of wires reported.
                    if (!combinedConnectedWiresUniqueIds.Contains(wireId))
                    {
                        combinedConnectedWiresUniqueIds.Add(wireId);
                    }
                });
            }

            return combinedConnectedWiresUniqueIds;
        }

        /// <summary>
        ///     Procedure that collects associated wires to the library connectivity symbol and executes the specified action for
        ///     each.
        /// </summary>
        /// <param name="document">The document for traversing.</param>
        /// <param name="action">The action that is executed for each collected wire.</param>
        protected virtual void CollectAssociatedWiresUniqueIds(SchDataDocument document, System.Action<string> action)
        {
        }
    }
}
