/*
 * Groups a harness definition's component, connection and entry adapters into lists that the UDM
 * side reads by count and index. Callers fill the public lists directly. Its source is the project
 * file path given at construction.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters.HarnessSource
{
    public class HarnessDefinitionAdapter : HarnessSourceBaseAdapter, IDM_SystemDesignHarnessDefinition
    {
        private readonly string projectFilePath;
        public List<ComponentDefinitionAdapter> Components { get; } = new();
        public List<ConnectionDefinitionAdapter> Connections { get; } = new();
        public List<EntryDefinitionAdapter> Entries { get; } = new();

        public HarnessDefinitionAdapter(Guid id, Layer2Id layer2Id, string projectFilePath, IDocument ownerDocument) : base(id, layer2Id, ownerDocument)
        {
            this.projectFilePath = projectFilePath;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSDHarnessDefinition;
        }

        /// <summary>
        /// No system-design id is kept; the value is always -1.
        /// </summary>
        public int DM_GetSdId()
        {
            return -1;
        }
        
        public string DM_GetSource()
        {
            return projectFilePath;
        }        

        public int DM_GetEntryCount()
        {
            return Entries.Count;
        }

        public IDM_SystemDesignEntryDefinition DM_GetEntry(int argIndex)
        {
            // Indexes the list directly, so an index outside 0..count-1 throws
            // ArgumentOutOfRangeException, the same as the component and connection getters.
            return Entries[argIndex];
        }

        public int DM_GetComponentCount()
        {
            return Components.Count;
        }

        public IDM_SystemDesignComponentDefinition DM_GetComponent(int argIndex)
        {
            return Components[argIndex];
        }

        public int DM_GetConnectionCount()
        {
            return Connections.Count;
        }

        public IDM_SystemDesignConnectionDefinition DM_GetConnection(int argIndex)
        {
            return Connections[argIndex];
        }
    }
}
