/*
 * Wraps a DMSystemDesignModule as IDM_SystemDesignModule, exposing its title, source paths, module
 * entries and parts. The two file-name members call the module's GetState_Expanded methods rather
 * than reading stored properties, while DM_Source returns the Source property as stored.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignModuleAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignModule
    {
        public SystemDesignModuleAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        protected override string AdaptedObjectClassName() => "DMSystemDesignModule";

        private DMSystemDesignModule AdaptedObject => GetAdaptedObject<DMSystemDesignModule>();

        /// <summary>
        /// Uses the module's expanded board file name rather than a raw stored value.
        /// </summary>
        public string DM_BoardFileName()
        {
            return AdaptedObject.GetState_ExpandedBoardFileName();
        }

        public RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry DM_Entries(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry>(AdaptedObject.Entries[argIndex],out c);
            return c;
        }

        public int DM_EntryCount()
        {
            return AdaptedObject.Entries.Count;
        }

        /// <summary>
        /// DM_Source returns Source as stored, while DM_SourceProjectFileName below returns the
        /// GetState_ExpandedSource form of it.
        /// </summary>
        public string DM_Source()
        {
            return AdaptedObject.Source;
        }

        public string DM_SourceProjectFileName()
        {
            return AdaptedObject.GetState_ExpandedSource();
        }

        public string DM_Title()
        {
            return AdaptedObject.Title;
        }

        public int PartCount()
        {
            return AdaptedObject.Parts.Count;
        }

        /// <summary>
        /// Parts are returned as RT_Workspace.IPart through ObjectSupports. Entries above use
        /// IDM_SystemDesignModuleEntry instead.
        /// </summary>
        public RT_Workspace.IPart Parts(int argPartIndex)
        {
            RT_Workspace.IPart c;
            BasicUtils.ObjectSupports<RT_Workspace.IPart>(AdaptedObject.Parts[argPartIndex],out c);
            return c;
        }
    }
}
