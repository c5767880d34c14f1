/*
 * Holds one connection definition between two entries for the UDM interface. It keeps entry ids
 * and names, separate mapped entry ids, a harness-name text and a list of (entry1 name, entry2
 * name) pairs. The DM_ getters and setters read and write these fields directly. MergeWith folds
 * another definition's pairs into this one, but only when both have the same mapped entries.
 * Connections are read and replaced by index with bounds checks.
 */
using System;
using Rt_SystemDesign;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters.HarnessSource
{
    public class ConnectionDefinitionAdapter: HarnessSourceBaseAdapter, IDM_SystemDesignConnectionDefinition
    {
        /// <summary>
        /// Required at creation but still settable, since DM_SetEntry1 overwrites it later.
        /// </summary>
        public required int Entry1 { get; set; }
        
        public required string Entry1Name { get; init; }
        
        public required int Entry2 { get; set; }
        
        public required string Entry2Name { get; init; }

        /// <summary>
        /// Pairs are stored in insertion order; merging appends and never removes duplicates.
        /// </summary>
        public List<(string entry1Name, string entry2Name)> Connections { get; } = new();
        
        private string harnessNames = string.Empty;
        /// <summary>
        /// -1 means no mapping yet. Two unmapped definitions therefore compare equal in MergeWith
        /// and can be merged.
        /// </summary>
        private int mappedEntry1 = -1;
        private int mappedEntry2 = -1;

        public ConnectionDefinitionAdapter(Guid id, Layer2Id layer2Id, IDocument ownerDocument) : base(id, layer2Id, ownerDocument)
        {}

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSDConnectionDefinition;
        }

        /// <summary>
        /// Returns the text given to DM_SetHarnessNames, or an empty string until that is called.
        /// </summary>
        public override string DM_ShortDescriptorString()
        {
            return harnessNames;
        }

        public int DM_GetSdId()
        {
            // Always -1 for this adapter; no id is stored.
            return -1;
        }

        public int DM_GetEntry1()
        {
            return Entry1;
        }

        public int DM_GetMappedEntry1()
        {
            return mappedEntry1;
        }

        public void DM_SetMappedEntry1(int argEntryId)
        {
            mappedEntry1 = argEntryId;
        }

        public void DM_SetEntry1(int entryId)
        {
            Entry1 = entryId;
        }

        public string DM_GetEntry1Name()
        {
            return Entry1Name;
        }

        public int DM_GetEntry2()
        {
            return Entry2;
        }
        
        public int DM_GetMappedEntry2()
        {
            return mappedEntry2;
        }
        
        public void DM_SetMappedEntry2(int argEntryId)
        {
            mappedEntry2 = argEntryId;
        }

        public void DM_SetEntry2(int entryId)
        {
            Entry2 = entryId;
        }

        public string DM_GetEntry2Name()
        {
            return Entry2Name;
        }

        public void DM_SetHarnessNames(string argHarnessNames)
        {
            harnessNames = argHarnessNames;
        }
        
        /// <summary>
        /// An argument that is not a ConnectionDefinitionAdapter is ignored without error. For a
        /// matching adapter both mapped entries must be equal, or InvalidOperationException is
        /// thrown before anything is added. Example: this (3,5) with other (3,5) appends the
        /// other's pairs; (3,5) with (3,6) throws.
        /// </summary>
        public void MergeWith(IDM_SystemDesignConnectionDefinition other)
        {
            if (other is not ConnectionDefinitionAdapter otherAdapter)
            {
                return;
            }

            // Connections can be merged only if the mapped entries are the same
            if (mappedEntry1 != otherAdapter.mappedEntry1 || mappedEntry2 != otherAdapter.mappedEntry2)
            {
                throw new InvalidOperationException("Cannot merge connection definitions with different entries.");
            }

            // The other adapter's list is left as it was; its pairs are appended after this
            // adapter's existing pairs.
            Connections.AddRange(otherAdapter.Connections);
        }
  
        public int DM_GetConnectionCount()
        {            
            return Connections.Count;
        }
        
        /// <summary>
        /// DM_GetConnection is called in UDM queries to retrieve information about specific connection in the index 'argIndex'.
        /// </summary>        
        /// <param name="argIndex">Index of connection being queried</param>
        /// <remarks><b>No side effects allowed in this function!</b></remarks>
        /// <returns>Flag indicating success.</returns>
        public bool DM_GetConnection(int argIndex, ref string argEntry1, ref string argEntry2)
        {
            if (argIndex < 0 || argIndex >= Connections.Count)
            {
                // On an out-of-range index the ref arguments keep whatever values the caller
                // passed in.
                return false;
            }
            (string entry1Name, string entry2Name) connection = Connections[argIndex];
            argEntry1 = connection.entry1Name;
            argEntry2 = connection.entry2Name;
            return true;
        }

        /// <summary>
        /// DM_SetConnection is called in UDM queries to modify connection in the index 'argIndex'.
        /// </summary>
        /// <param name="argIndex">Index of connection being modified</param>
        public void DM_SetConnection(int argIndex, string argEntry1, string argEntry2)
        {
            // Only existing slots can be replaced; unlike the getter, a bad index throws, and
            // nothing is ever appended here.
            if(argIndex < 0 || argIndex >= Connections.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(argIndex), "Connection index is out of range.");
            }
            Connections[argIndex] = (argEntry1, argEntry2);
        }
    }
}
