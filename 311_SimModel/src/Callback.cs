/*
 * Opens the simulation model editor dialog for a schematic component, and also offers a path with
 * no dialog that applies the same model setup. Both public entry points build a repository from
 * the implementation and component, wrap it in a MainViewModel, and call CleanUp on the repository
 * in a finally block. In the schematic context, each run sits between a start and an end robot
 * message sent for the component through the SCH server's robot manager. After the end message, a
 * command is routed to the SCH module for the current view. The SCH server interface is kept in a
 * field once it has been found.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using Melnotro.Edp.Classes.Utils;
using Rt_Schematic;
using SimModel.Infrastructure;
using SimModel.Repositories;
using SimModel.ViewModels;
using SimModel.Views;
using SCH;
using DXP;
using RT_IntegratedLibrary;

namespace SimModel
{
    /// <summary>
    /// This class is used for work with Simulation Model Editor dialog.
    /// </summary>
    public class Callback: ICallback
    {
        /// <summary>
        /// Message ids sent to the robot manager to open and close an editing session on the
        /// component; each start sent below is paired with an end sent from a finally block.
        /// </summary>
        private const ushort ComponentEditingSessionStarts = 2;
        private const ushort ComponentEditingSessionEnds = 3;
        /// <summary>
        /// Win32 GWL_HWNDPARENT index; writing a window handle at this index through SetWindowLong
        /// makes that handle the owner of the dialog.
        /// </summary>
        private const int GWL_HWNDPARENT = -8;

        /// <summary>
        /// Returns true only when the dialog closes with a true result and the view model reports a
        /// selected model; any other close returns false. An exception propagates after cleanup.
        /// Session messages and the data model refresh happen only in the schematic context.
        /// </summary>
        public bool RunSimModelEditor(ISch_Implementation implementation, ISch_Component component,
            RT_IntegratedLibrary.TModelEditContext context)
        {
            if(context == TModelEditContext.eModelEditContext_Schematic)
            {
                SendRobotMessage(component, ComponentEditingSessionStarts);
            }
            IRepository repository = RepositoryFactory.GetRepository(implementation, component, context);
            try
            {
                MainViewModel viewModel = new MainViewModel(repository, true);
                MainView view = new MainView(viewModel);
                // The host process main window becomes the dialog's owner; when the process has no
                // main window, the dialog is shown without an owner.
                IntPtr procWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
                if(procWindowHandle != IntPtr.Zero)
                {
                    // GetHandler forces the WPF window to create its native handle before
                    // ShowDialog, so the owner can be set on it first.
                    SetOwnerWindow(GetHandler(view), procWindowHandle);
                }
                // ShowDialog returns a nullable bool; GetValueOrDefault treats null as false.
                var result = view.ShowDialog();
                if(result.GetValueOrDefault() && viewModel.IsModelSelected())
                {
                    if(context == TModelEditContext.eModelEditContext_Schematic)
                    {
                        // Clear unused models from cache:
                        SimModelCacheImports.RemoveUnusedModels(implementation.GetState_OwnerSchDocument());
                        //Update cache file:
                        SimModelCacheImports.UpdateCache(implementation);
                    }
                    return true;
                }
            }
            finally
            {
                // Runs on the early return true as well, so the end message and UpdateDataModel
                // always come after the cache update.
                repository.CleanUp();
                if(context == TModelEditContext.eModelEditContext_Schematic)
                {
                    SendRobotMessage(component, ComponentEditingSessionEnds);
                    UpdateDataModel();
                }
            }
            return false;
        }

        private static IntPtr GetHandler(Window window)
        {
            return new WindowInteropHelper(window).EnsureHandle();
        }

        private static void SetOwnerWindow(IntPtr windowHandleOwned, IntPtr intPtrOwner)
        {
            // A zero handle on either side leaves the window without an owner.
            if(windowHandleOwned != IntPtr.Zero && intPtrOwner != IntPtr.Zero)
            {
                DialogsExtensions.SetWindowLong(windowHandleOwned, GWL_HWNDPARENT, intPtrOwner.ToInt32());
            }
        }

        /// <summary>
        /// This function is used in the context, when we need only to create missing model parameters and functionality, and don't
        /// want to show the main view dialog to the user.
        /// </summary>
        public bool InitSimImplementation(ISch_Implementation implementation, ISch_Component component)
        {
            // Null input returns false before any message is sent. Otherwise, it always uses the
            // schematic context and accepts the view model's changes at once, so setup is written
            // with no user interaction.
            if (implementation == null || component == null)
            {
                return false;
            }

            SendRobotMessage(component, ComponentEditingSessionStarts);
            var repository = RepositoryFactory.GetRepository(implementation, component, TModelEditContext.eModelEditContext_Schematic);
            try
            {
                var viewModel = new MainViewModel(repository, true);
                viewModel.AcceptChanges();
                return true;
            }
            finally
            {
                repository.CleanUp();
                SendRobotMessage(component, ComponentEditingSessionEnds);
                UpdateDataModel();
            }
        }

        private void SendRobotMessage(ISch_BasicContainer source, ushort messageId)
        {
            if (schIntf == null)
            {
                schIntf = DXP.GlobalVars.Client.GetServerModuleByName("SCH") as ISch_ServerInterface;
            }
            ISch_RobotManager robotManager = schIntf?.GetState_RobotManager();
            // The releaser is disposed when the using block ends, including the early return when
            // no robot manager is available.
            using (ComObjectReleaser x = new ComObjectReleaser(robotManager))
            {
                if (robotManager == null) return;
                robotManager.SendMessage(source, null, messageId, null);
            }
        }

        private void UpdateDataModel()
        {
            // Sends an empty parameter string to the SCH module, targeting the current view when a
            // client exists.
            DXP.Utils.MessageRouterSendCommandToModule("SCH:", string.Empty, DXP.GlobalVars.Client?.GetCurrentView());
        }

        private ISch_ServerInterface schIntf;
    }
}
