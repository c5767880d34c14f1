/*
 * Wraps a DMSystemDesignModuleEntry as IDM_SystemDesignModuleEntry. Pin access is routed through
 * the entry's Component, with a null component treated as having no pins. It also exposes that
 * component as RT_Workspace.IComponent and the entry's IsSystem flag.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignModuleEntryAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry
    {
        public SystemDesignModuleEntryAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        protected override string AdaptedObjectClassName() => "DMSystemDesignModuleEntry";

        private DMSystemDesignModuleEntry AdaptedObject => GetAdaptedObject<DMSystemDesignModuleEntry>();

        /// <summary>
        /// Example: an entry whose Component is null reports 0 pins, so a loop from 0 to the count
        /// never calls DM_Pins.
        /// </summary>
        public int DM_PinCount()
        {
            var component = AdaptedObject.Component;
            if(component != null)
            {
                return component.PinArray.Count;
            }
            return 0;
        }

        public RT_SystemDesign.ECO.IDM_SystemDesignPin DM_Pins(int argIndex)
        {
            // Reads Component once into a local, so the null check and the PinArray access below
            // use the same object.
            var component = AdaptedObject.Component;
            if(component != null)
            {
                RT_SystemDesign.ECO.IDM_SystemDesignPin a;
                BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignPin>(component.PinArray[argIndex],out a);
                return a;
            }
            return null;
        }

        /// <summary>
        /// Unlike the pin methods, this has no null check; Component is handed to ObjectSupports
        /// whatever its value.
        /// </summary>
        public RT_Workspace.IComponent Component()
        {
            RT_Workspace.IComponent c;
            BasicUtils.ObjectSupports<RT_Workspace.IComponent>(AdaptedObject.Component,out c);
            return c;
        }

        public bool IsSystem()
        {
            return AdaptedObject.IsSystem;
        }
    }
}
