/*
 * Gives the auto-test service a MEF export and keeps its settings in memory. Three strings are set
 * through SetParameter and read back by the getters, and AutomationAPIInProgress alone decides
 * IsEnabled and SupportsApplication. There is no channel: Connected always returns false,
 * SendMessage and CloseChannel do nothing, and Dispose, the finalizer and Drop only call
 * CloseChannel. AsClient creates one extra instance on first use and returns that instance every
 * time after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Server;
namespace Melnotro.Designer.Mechatronic.Plugin.Common.AutoTest
{
    [Export(typeof(IAutoTestCommunicationService))]
    public class AutoTestCommunication : IAutoTestCommunicationService, IApplicationSpecific, IAutoTestClient, IDisposable
    {
        private string projectPath;
        private string workspace;
        private string project;
        
        public AutoTestCommunication()
        {
        }

        public void CloseChannel(bool flush = false)
        {
        }

        public void Dispose()
        {
            CloseChannel();
        }

        public AutoTestCommunication(bool isServer)
        {
        }

        ~AutoTestCommunication()
        {
            CloseChannel();
        }

        public void SendMessage(string id, IEnumerable<string> items = null)
        {
        }

        /// <summary>
        /// Lazily created by AsClient and reused on later calls, so each exported instance hands
        /// out at most one client.
        /// </summary>
        private AutoTestCommunication factoryClient;

        public IAutoTestClient AsClient()
        {
            if (factoryClient == null)
            {
                factoryClient = new AutoTestCommunication(false);
            }
            return factoryClient;
        }

        public bool SupportsApplication(HostingApplicationType applicationId)
        {
            // The application type is ignored: support depends only on whether automation is
            // running.
            return IsEnabled();
        }

        public void SetParameter(string param, string value)
        {
            // Keys must match exactly, including the trailing colon, e.g. "WS:" sets the
            // workspace. Unknown keys are ignored, and a repeated key overwrites the earlier
            // value.
            switch (param)
            {
                case "PROJECT:":
                    project = value;
                    break;
                case "WS:":
                    workspace = value;
                    break;
                case "PROJPATH:":
                    projectPath = value;
                    break;
            }
        }

        public bool IsEnabled()
        {
            return AutomationAPIInProgress;
        }

        public string GetWorkspace()
        {
            return workspace;
        }

        public string GetProject()
        {
            return project;
        }

        public string DefaultProjectPath()
        {
            return projectPath;
        }

        public bool Connected()
        {
            return false;
        }

        /// <summary>
        /// Defaults to false, so the service reports itself disabled until a caller sets it.
        /// </summary>
        public bool AutomationAPIInProgress { get; set; }

        // The client holds no channel (it is never connected), so no remote message or shutdown
        // ever arrives; dropping it closes its channel.
        public event AutoTestCommonMessageEventHandler OnRemoteMessage;

        public event EventHandler OnShutdown;

        public void Drop()
        {
            CloseChannel();
        }
    }
}
