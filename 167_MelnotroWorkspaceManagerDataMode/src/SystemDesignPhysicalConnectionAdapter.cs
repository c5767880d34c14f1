/*
 * Wraps a DMSystemDesignPhysicalConnection as IDM_SystemDesignPhysicalConnection. It exposes the
 * item index, net name, the parent connection's designator and id, and an indexed pin list, each
 * read from the wrapped object.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignPhysicalConnectionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignPhysicalConnection
    {
        public SystemDesignPhysicalConnectionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private DMSystemDesignPhysicalConnection AdaptedObject => GetAdaptedObject<DMSystemDesignPhysicalConnection>();

        protected override string AdaptedObjectClassName() => "DMSystemDesignPhysicalConnection";

        /// <summary>
        /// The index comes from the wrapped object's ItemIndex property.
        /// </summary>
        public int DM_Index()
        {
            return AdaptedObject.ItemIndex;
        }

        public string DM_NetName()
        {
            return AdaptedObject.NetName;
        }

        public string DM_ParentConnectionDesignator()
        {
            return AdaptedObject.ParentConnectionDesignator;
        }

        public string DM_ParentConnectionId()
        {
            return AdaptedObject.ParentConnectionId;
        }

        public int DM_PinCount()
        {
            return AdaptedObject.Pins.Count;
        }

        /// <summary>
        /// Pins are returned as IDM_SystemDesignPin, the interface SystemDesignPinAdapter
        /// implements, through ObjectSupports on the chosen element.
        /// </summary>
        public RT_SystemDesign.ECO.IDM_SystemDesignPin DM_Pins(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignPin c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignPin>(AdaptedObject.Pins[argIndex],out c);
            return c;
        }
    }
}
