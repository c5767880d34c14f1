/*
 * Plugin entry point for the host client: PluginFactory builds the server module, and the module's
 * constructor hooks an unhandled-exception handler, creates and registers the single analyzer
 * panel, then loads the shared options. The RunPIDC command is registered with a state callback
 * and an execute callback, and both hand off to a fresh Commands instance. Notifications are
 * forwarded to the panel found by name, except while the client is quitting, when the options are
 * saved instead. The static Track helpers send usage events under one fixed scope, and each does
 * nothing unless the monitor exists and is enabled.
 */
using DXP;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PDNAnalyzer.Common;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient a)
        {
            // The module name passed here is the same string as the Scope constant used for
            // tracking.
            return new PDNAnalyzerServerModule(a, "PDNAnalyzer");
        }
    }

    /// <summary>
    /// Server module that registers the plugin's command and panel
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PDNAnalyzerServerModule : ServerModule
    {
        private const string Scope = "PDNAnalyzer";
        /// <summary>
        /// Shared by every caller through PDNServerOptions; it is filled by Load in the constructor
        /// and written back by Save on quit.
        /// </summary>
        private static PDNAnalyzer.Data.ServerOptions pdnServerOptions = new PDNAnalyzer.Data.ServerOptions();

        /// <summary>
        /// Nothing is cached: each read asks the client again, so IsMonitorEnabled plus the Track
        /// call that follows do three lookups.
        /// </summary>
        internal static RT_AnalyticsMonitorInterface.IAnalyticsMonitor Monitor
        {
            get
            {
                return IClientAPI_InterfaceHelper.GetAnalyticsMonitor(
                  IClientHelper.GetClientAPI(GlobalVars.Client));
            }
        }

        internal static PDNAnalyzer.Data.ServerOptions PDNServerOptions
        {
            get
            {
                return pdnServerOptions;
            }
        }

        internal static void TrackFeature(string feature)
        {
            if (!IsMonitorEnabled())
                return;

            Monitor.TrackFeature(Scope, feature);
        }

        internal static void TrackFeatureValue(string feature, long trackValue)
        {
            if (!IsMonitorEnabled())
                return;

            // The long is narrowed by an unchecked cast, so values outside the int range wrap
            // rather than throw.
            Monitor.TrackFeatureValue(Scope, feature, (int)trackValue);
        }

        internal static void TrackException(System.Exception e, string contextMessage)
        {
            if (!IsMonitorEnabled())
                return;

            // The event is recorded as a feature name built from the message, so a message
            // "Timeout" becomes "Exception.Timeout".
            Monitor.TrackFeature(Scope, "Exception." + e.Message);

        }
        internal static void TrackFeatureStart(string feature)
        {
            if (!IsMonitorEnabled())
                return;

            Monitor.TrackFeatureStart(Scope, feature);

        }
        internal static void TrackFeatureStop(string feature)
        {
            if (!IsMonitorEnabled())
                return;

            Monitor.TrackFeatureStop(Scope, feature);
        }

        internal static void TrackFeatureCancel(string feature)
        {
            if (!IsMonitorEnabled())
                return;

            Monitor.TrackFeatureCancel(Scope, feature);
        }

        /// <summary>
        /// Every Track helper depends on this guard, so telemetry calls never reach a missing or
        /// disabled monitor.
        /// </summary>
        private static bool IsMonitorEnabled()
        {
            return Monitor != null && Monitor.GetEnabled();
        }

        public PDNAnalyzerServerModule(IClient argClient, string argModuleName) :
            base(argClient, argModuleName)
        {
            // Both steps share one try, so if creating the views throws, the options are never
            // loaded and the error is only shown in a message box; construction still completes.
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                // The handler is added to the whole AppDomain, and it passes the exception's full
                // text to the client.
                currentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                CreateServerViews();
                PDNServerOptions.Load();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            GlobalVars.Client.HandleException(e.ExceptionObject.ToString());
        }

        protected override void InitializeCommands()
        {
            CommandLauncher.RegisterCommand("RunPIDC", new CommandProc(Command_RunPIDC),
            new GetStateProc(GetState_RunPIDC));
        }

        /// <summary>
        /// Returning null means this module creates no documents of its own kind.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        private void GetState_RunPIDC(IServerDocumentView argContext, System.Text.StringBuilder argParametersText,
            ref bool argEnabled, ref bool argChecked, ref bool argVisible, System.Text.StringBuilder argCaptionText,
            System.Text.StringBuilder argImageFileText)
        {
            Commands cmdClass = new Commands();
            // The builders are turned into plain strings because Commands takes ref strings; a
            // null builder gives a null string.
            string argParameters = argParametersText?.ToString(), argCaption = argCaptionText?.ToString(), argImageFile = argImageFileText?.ToString();
            cmdClass.GetState_RunPIDC(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_RunPIDC(IServerDocumentView argView, System.Text.StringBuilder argParametersText)
        {
            Commands cmdClass = new Commands();
            string argParameters = argParametersText?.ToString();
            cmdClass.Command_RunPIDC(argView, ref argParameters);
        }

        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            try
            {

                // On quit, the options are saved and the notification is not passed on to the
                // panel.
                if (GlobalVars.Client.IsQuitting())
                {
                    PDNServerOptions.Save();
                    return;
                }
                // The panel is looked up by name on each notification; if it has not been created,
                // the notification is dropped.
                IServerView nativeView = IClientHelper.GetServerViewFromName(this.GetClient(),
                    ConstValue.PDNServerPanelName);
                if (nativeView != null)
                {
                    nativeView.ReceiveNotification(argNotification);
                }
            }
            catch (Exception e)
            {
                Utils.ShowError(e.Message, "");
            }
        }

        private PDNAnalyzer.Source_Code.IMainUI CreateMainUI()
        {
            return new PDNAnalyzer.WPF.MainUiShell();
        }

        protected override IServerView CreateServerViewImpl(string argName)
        {
            // Only the panel name is recognised. Each matching call builds a new view and
            // overwrites Commands.MainPanelView, which is what the Show and Hide helpers act on.
            if (argName == ConstValue.PDNServerPanelName)
            {
                Commands.MainPanelView = new PDNAnalyzer.Source_Code.SelvenoPIDCServerPanelView(CreateMainUI(), argName, ConstValue.PDNServerPanelCaption);                
                return Commands.MainPanelView;
            }
            return null;
        }

        private void CreateServerViews()
        {
            IServerView view;
            view = CreateServerViewImpl(ConstValue.PDNServerPanelName);
            if (view != null)
            {
                // The view is registered both with this module and with the client, so the client
                // can find it by name later.
                AddServerView(view);
                GlobalVars.Client.AddServerView(view);
            }
        }
    }
}
