/*
 * Wraps a DMSystemDesignHarnessDefinition as IDM_SystemDesignHarnessDefinition. It exposes the id,
 * the source string and three indexed collections, each as a count method plus an accessor. The
 * collections are entry definitions, component definitions and connection definitions. Each
 * accessor hands the chosen element to ObjectSupports to get the interface that the matching
 * adapter classes implement.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignHarnessDefinitionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignHarnessDefinition
    {
        public SystemDesignHarnessDefinitionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private DMSystemDesignHarnessDefinition AdaptedObject => GetAdaptedObject<DMSystemDesignHarnessDefinition>();

        protected override string AdaptedObjectClassName() => "DMSystemDesignHarnessDefinition";

        public int DM_GetSdId()
        {
            return AdaptedObject.SdId;
        }

        public string DM_GetSource()
        {
            return AdaptedObject.Source;
        }

        public int DM_GetEntryCount()
        {
            return AdaptedObject.Entries.Count;
        }

        /// <summary>
        /// Returns the entry as IDM_SystemDesignEntryDefinition, the interface
        /// SystemDesignEntryDefinitionAdapter implements.
        /// </summary>
        public RT_SystemDesign.ECO.IDM_SystemDesignEntryDefinition DM_GetEntry(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignEntryDefinition c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignEntryDefinition>(AdaptedObject.Entries[argIndex],out c);
            return c;
        }

        public int DM_GetComponentCount()
        {
            return AdaptedObject.Components.Count;
        }

        /// <summary>
        /// Components are returned as IDM_SystemDesignComponentDefinition, giving access to the
        /// getters and setters of SystemDesignComponentDefinitionAdapter.
        /// </summary>
        public RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition DM_GetComponent(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition>(AdaptedObject.Components[argIndex],out c);
            return c;
        }

        public int DM_GetConnectionCount()
        {
            return AdaptedObject.Connections.Count;
        }

        /// <summary>
        /// The connection definition returned here carries the adapter-local mapped entry ids
        /// described on SystemDesignConnectionDefinitionAdapter.
        /// </summary>
        public RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition DM_GetConnection(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition>(AdaptedObject.Connections[argIndex],out c);
            return c;
        }
    }
}
