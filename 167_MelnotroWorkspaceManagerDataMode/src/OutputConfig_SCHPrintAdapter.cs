/*
 * Exposes a schematic print output configuration as a schematic print outputer, adding only the
 * UsePhysicalDocuments flag read from the adapted OutputConfig_SCHPrint; all other outputer
 * behaviour comes from OutputConfigurationAdapter.
 */
using System.Runtime.CompilerServices;

using System.Resources;


namespace Melnotro.WorkspaceManager.DataModel
{

    internal class OutputConfig_SCHPrintAdapter : OutputConfigurationAdapter, TeldeZa.ISCHPrint_Outputer, RT_Workspace.IOutputer, RT_Workspace.IDMObject, WS_Interfaces.IWSM_SCHPrint_Outputer
    {
        public OutputConfig_SCHPrintAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private OutputConfig_SCHPrint AdaptedObject
        {
            get { return GetAdaptedObject<OutputConfig_SCHPrint>(); }
        }

        public bool UsePhysicalDocuments()
        {
            return AdaptedObject.UsePhysicalDocuments;
        }
    }
}
