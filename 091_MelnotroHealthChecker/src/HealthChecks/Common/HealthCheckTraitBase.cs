/*
 * Base for the per-check descriptors that create a check, describe it, decide whether it is active
 * under the product's health-check monitor mode, and navigate to its records. It holds the product
 * features and the board given at construction. Derived traits call IsBoardAlive before using
 * Board. By default a trait is neither navigable nor fixable, and navigation does nothing.
 */
using DXP;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using RT_ProductFeatures.Types;
using System;


namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckTraitBase : IHealthCheckTypeTrait, IPCB_HealthCheckTypeTrait
    {
        private readonly IProductFeatures productFeatures;
        protected readonly IPCB_Board Board;

        /// <summary>
        /// Throws ArgumentNullException for null features, and ArgumentException when the board is
        /// null or its native address is zero.
        /// </summary>
        public HealthCheckTraitBase(IProductFeatures argProductFeatures, IPCB_Board argBoard)
        {
            productFeatures = argProductFeatures;
            Board = argBoard;
            if (productFeatures == null)
                throw new ArgumentNullException(nameof(productFeatures));
            if (!IsBoardAlive())
                throw new ArgumentException(nameof(Board));
        }

        public abstract IHealthCheck Create();

        /// <summary>
        /// Finds the open document by the board's file name and then its PCBNavigator view. When
        /// the view is found, it makes that panel visible if hidden and returns true with the view
        /// in navigable. Otherwise it returns false with navigable null.
        /// </summary>
        protected static bool CanNavigateToPcbNavigator(IPCB_Board2 currentBoard, out IPCBNavigatable navigable)
        {
            var document = GlobalVars.Client.GetDocumentByPath(currentBoard.GetState_FileName());
            navigable = document?.GetViewByName("PCBNavigator") as IPCBNavigatable;
            if (navigable != null)
            {
                if (GlobalVars.Client.GetGUIManager().IsPanelVisibleInCurrentForm("PCBNavigator") == false)
                {
                    GlobalVars.Client.GetGUIManager().SetPanelVisibleInCurrentForm("PCBNavigator", true);
                }
                return true;
            }
            return false;
        }

        public abstract string GetHealthCheckDescription();

        public abstract IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord);

        public virtual bool IsDebugModeOnly()
        {
            return false;
        }

        /// <summary>
        /// Off disables every check, and debug mode disables only the checks whose IsDebugModeOnly
        /// returns true; any other mode leaves the check active.
        /// </summary>
        public bool IsHealthCheckActive()
        {
            THealthCheckMonitor_Mode healthCheckMonitor = productFeatures.GetPCBFeatures().HealthCheckMonitor();
            if (healthCheckMonitor == THealthCheckMonitor_Mode.eHCM_Off)
                return false;
            if ((healthCheckMonitor == THealthCheckMonitor_Mode.eHCM_DebugMode) && IsDebugModeOnly())
                return false;

            return true;
        }

        public virtual bool IsNavigatable()
        {
            return false;
        }

        public virtual bool IsFixable()
        {
            return false;
        }

        public virtual void NavigateTo(IPCB_HealthCheckRecord argRecord, int argPos)
        {
        }

        protected bool IsBoardAlive()
        {
            if (Board == null || Board.I_ObjectAddress() == IntPtr.Zero)
                return false;
            return true;
        }
    }
}
