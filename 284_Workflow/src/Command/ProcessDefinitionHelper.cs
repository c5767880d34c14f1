/*
 * Looks up a process definition by the zero-based Index parameter in the provider's list, both for
 * launching it and for reporting its menu state. Both paths first require a connected vault.
 * GetProcessDefinition returns the indexed definition, or null with an error shown when the index
 * is out of range. GetState starts from a hidden, disabled result and fills in the caption,
 * enabled and visible values only for an in-range index.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using System.Net;
using Workflow.Log;
using Workflow.Model;
using Workflow.Util;
using Workflow.Util.Params;

namespace Workflow.Command
{
    /// <summary>
    /// Helper methods for a command to launch a process definition
    /// </summary>
    internal class ProcessDefinitionHelper
    {
        /// <summary>
        /// Provider of <see cref="ProcessDefinitionDto"/> instances
        /// </summary>
        private readonly IProcessDefinitionProvider provider;
        private readonly WorkflowServerLiaison workflowServer;

        internal ProcessDefinitionHelper(WorkflowServerLiaison workflowServer, IProcessDefinitionProvider provider)
        {
            this.workflowServer = workflowServer;
            this.provider = provider;
        }

        internal ProcessDefinitionDto GetProcessDefinition(string argParameters)
        {
            if (workflowServer.Vault == null)
            {
                Logger.Warn("Received Execute but not connected to Vault");
                return null;
            }

            ParametersHelper parameters = new ParametersHelper(argParameters);

            int index = parameters.GetRequiredIntParameter("Index");
            var processDefinitions = provider.GetProcessDefinitions(false);
            // Range check example: with 3 definitions, indexes 0 to 2 are returned, while 3 or -1
            // fall through to the error.
            if (index >= 0 && index < processDefinitions.Count)
            {
                ProcessDefinitionDto processDefinition = processDefinitions[index];
                return processDefinition;
            }


            // The message shows a half-open interval, e.g. "Index '5' is out of bounds <0, 3)".
            Utils.ShowError($"Index '{index}' is out of bounds <{0}, {processDefinitions.Count})");
            return null;
        }

        internal GetStateResult GetState(string argParameters, bool appendDots, IServerSecurity security)
        {
            GetStateResult result = GetStateResult.CreateHiddenStateResult();
            int index;
            if (!DXPHelper.GetRequiredIntParameter(argParameters, "Index", out index))
            {
                //Unexpected parameters, hide and disable
                return result;
            }
            if (workflowServer.Vault == null)
            {
                if (index == 0) //Only log it the first time
                {
                    Logger.Debug("Received GetState but not connected to Vault");
                }
                return result;
            }
            try
            {
                var processDefinitions = provider.GetProcessDefinitions(false);
                // The focused project may be null when no project is focused.
                var focusedProject = DXPHelper.GetFocusedProject();

                // An out-of-range index leaves the hidden, disabled default untouched, so entries
                // beyond the list stay hidden.
                if (index >= 0 && index < processDefinitions.Count)
                {
                    var processDefinition = processDefinitions[index];
                    result.Caption = processDefinition.Name;
                    if (appendDots)
                    {
                        result.Caption += "...";
                    }
                    // Enabling needs a non-null security object that supports the named technology
                    // set. A null security disables the entry, but it can still become visible
                    // below.
                    result.Enabled = security != null && security.IsTechnologySetSupported("DXP_Platform");

                    // show unless the process starts a project release
                    // and the focused project's default type is not "PCB"
                    if ((focusedProject != null && focusedProject.DM_GetDefaultPcbType().Equals("PCB")) ||
                       processDefinition.StartType == null ||
                       !processDefinition.StartType.Equals("START_PROJECT_RELEASE"))
                    {
                        result.Visible = true;
                    }
                }
            }
            catch (WebException wex)
            {
                // Only a WebException is caught. A caption or enabled value set before the
                // exception stays in the returned result, while visible may still be false.
                Logger.Debug(wex, null);
                //Unable to connect to server, just return this default result
            }
            return result;
        }

    }
}
