/*
 * Wraps a DMSystemDesignEntryDefinition as IDM_SystemDesignEntryDefinition. It reads the id,
 * designator, entry and termination types, and both matching ids, and writes termination type, the
 * harness-side matching id and the display name back to the wrapped definition.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignEntryDefinitionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignEntryDefinition
    {
        public SystemDesignEntryDefinitionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}
        private DMSystemDesignEntryDefinition AdaptedObject => GetAdaptedObject<DMSystemDesignEntryDefinition>();

        /// <summary>
        /// Supplies the DM class name for this adapter, matching the type AdaptedObject reads
        /// through GetAdaptedObject.
        /// </summary>
        protected override string AdaptedObjectClassName() => "DMSystemDesignEntryDefinition";

        public int DM_GetSdId()
        {
            return AdaptedObject.SdId;
        }

        public string DM_GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public int DM_GetTerminationType()
        {
            return AdaptedObject.TerminationType;
        }

        /// <summary>
        /// Entry type is read-only here, while termination type just below also has a setter.
        /// </summary>
        public int DM_GetEntryType()
        {
            return AdaptedObject.EntryType;
        }

        public void DM_SetTerminationType(int argTerminationType)
        {
            AdaptedObject.TerminationType = argTerminationType;
        }

        public string DM_GetMatchingIdSd()
        {
            return AdaptedObject.MatchingIdSd;
        }

        public string DM_GetMatchingIdHar()
        {
            return AdaptedObject.MatchingIdHar;
        }

        /// <summary>
        /// Only the harness-side matching id can be written; MatchingIdSd has a getter alone. The
        /// string is stored as given, with no splitting or checking of argUniqueIds.
        /// </summary>
        public void DM_SetMatchingIdHar(string argUniqueIds)
        {
            AdaptedObject.MatchingIdHar = argUniqueIds;
        }

        public string DM_GetDisplayName()
        {
            return AdaptedObject.DisplayName;
        }

        public void DM_SetDisplayName(string argDisplayName)
        {
            AdaptedObject.DisplayName = argDisplayName;
        }
    }
}
