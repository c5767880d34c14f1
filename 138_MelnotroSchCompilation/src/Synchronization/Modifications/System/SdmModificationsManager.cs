/*
 * Runs a project's accepted, pending SDM modifications against one shared SdmCacheData. Execution
 * suspends continuous compilation for the project and sits between the server process control's
 * PreProcess and PostProcess. The cache is filled before the first modification runs.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Compiler;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModificationsManager : Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModificationsManager
    {
        private SdmCacheData cacheData;

        public SdmModificationsManager(string projectFilePath, ICollection<Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModification> modifications, SdmCacheData cacheData)
        {
            this.cacheData = cacheData;
            ProjectFilePath = projectFilePath;
            Modifications = modifications;
        }

        public string ProjectFilePath { get; }

        public string ProjectName => PathHelper.GetFileNameWithoutExtension(ProjectFilePath);

        public ICollection<Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModification> Modifications { get; }

        public void ExecuteAllPendingAndAccepted()
        {
            // The guard is disposed when the method exits, which is after PostProcess has run in
            // the finally block.
            using var compilationGuard = new ContinuousCompilationSuspendGuard(ProjectFilePath);
            var processControl = Base.Utils.IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>().GetProcessControl();
            processControl.PreProcess(null, null);
            try
            {
                // Runs inside the try, so PostProcess still runs if filling the cache throws.
                BeforeExecution();

                // Skips nulls, entries that are not pending, rejected entries and objects not
                // derived from SdmModification. The rest run in the order given by
                // SdmModificationPriority for their kind; OrderBy is stable, so equal priorities
                // keep their collection order.
                foreach (var modification in Modifications
                             .Where(mod => mod != null && mod.Status == Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.ePending && mod.IsAccepted)
                             .OfType<SdmModification>()
                             .OrderBy(mod => Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationPriority.Priority(mod.Kind)))
                {
                    modification.Execute(cacheData);
                }
            }
            finally
            {
                processControl.PostProcess(null, null);
            }
        }

        private void BeforeExecution()
        {
            cacheData.InitComponentsData();
        }
    }
}
