/*
 * Wraps a DMSystemDesignPin as IDM_SystemDesignPin on top of NetItemAdapter. Two members read
 * named string parameters from the pin. The others reuse inherited members: DM_PinName for the
 * designator, and DM_Part for the entry and module ids.
 */
using System;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignPinAdapter : NetItemAdapter,RT_SystemDesign.ECO.IDM_SystemDesignPin
    {
        public SystemDesignPinAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        protected override string AdaptedObjectClassName() => "DMSystemDesignPin";

        private DMSystemDesignPin AdaptedObject => GetAdaptedObject<DMSystemDesignPin>();

        /// <summary>
        /// The schematic id comes from the pin's ParentSourceId string parameter.
        /// </summary>
        public string DM_ComponentSchematicId()
        {
            return AdaptedObject.GetStringParameterValue("ParentSourceId");
        }

        public string DM_Designator()
        {
            return DM_PinName();
        }

        /// <summary>
        /// Returns String.Empty rather than null when the pin has no part. DM_ModuleId below
        /// follows the same rule, reading DM_UniqueIdPath instead.
        /// </summary>
        public string DM_EntryId()
        {
            var part = DM_Part();
            if(part != null)
            {
                return part.DM_UniqueId();
            }
            return String.Empty;
        }

        public string DM_ExternalNetName()
        {
            return AdaptedObject.GetStringParameterValue("ExternalNetName");
        }

        public string DM_ModuleId()
        {
            var part = DM_Part();
            if(part != null)
            {
                return part.DM_UniqueIdPath();
            }
            return String.Empty;
        }
    }
}
