/*
 * Wraps a DMSystemDesignConnection as IDM_SystemDesignConnection, exposing its connection type
 * plus three indexed collections: module entries, physical connections and parts. Each collection
 * has a count method and an accessor that passes the chosen element through ObjectSupports to get
 * the requested interface. Both read the wrapped connection's list property each time.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignConnectionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignConnection
    {
        public SystemDesignConnectionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}
        /// <summary>
        /// Supplies the DM class name for this adapter, the same type AdaptedObject asks
        /// GetAdaptedObject for.
        /// </summary>
        protected override string AdaptedObjectClassName() => "DMSystemDesignConnection";

        private DMSystemDesignConnection AdaptedObject => GetAdaptedObject<DMSystemDesignConnection>();

        public RT_SystemDesign.ECO.TSdConnectionType DM_ConnectionType()
        {
            return AdaptedObject.ConnectionType;
        }

        /// <summary>
        /// Entries are returned as IDM_SystemDesignModuleEntry, the same interface
        /// SystemDesignModuleAdapter uses for its entries.
        /// </summary>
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

        public int DM_PhysicalConnectionCount()
        {
            return AdaptedObject.PhysicalConnections.Count;
        }

        public RT_SystemDesign.ECO.IDM_SystemDesignPhysicalConnection DM_PhysicalConnections(int argIndex)
        {
            RT_SystemDesign.ECO.IDM_SystemDesignPhysicalConnection c;
            BasicUtils.ObjectSupports<RT_SystemDesign.ECO.IDM_SystemDesignPhysicalConnection>(AdaptedObject.PhysicalConnections[argIndex],out c);
            return c;
        }

        /// <summary>
        /// PartCount and Parts drop the DM_ prefix and return RT_Workspace.IPart, the same pair of
        /// members found on SystemDesignModuleAdapter.
        /// </summary>
        public int PartCount()
        {
            return AdaptedObject.Parts.Count;
        }

        public RT_Workspace.IPart Parts(int argPartIndex)
        {
            RT_Workspace.IPart c;
            BasicUtils.ObjectSupports<RT_Workspace.IPart>(AdaptedObject.Parts[argPartIndex],out c);
            return c;
        }
    }
}
