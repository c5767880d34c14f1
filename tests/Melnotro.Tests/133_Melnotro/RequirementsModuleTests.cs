/*
 * Checks the requirements server module from two sides: the host runs the copied plug-in and its
 * output is read, and a module built directly over HostObject instances receives project
 * requirement notices. Each notice is a HostObject answering its type, code and data; the module
 * compares the data's project id with the service's current project and passes the block id on to
 * the current provider. The notice tests set the global client before building the module, and
 * Dispose clears it and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.ServerModule;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_ClientServerInterface;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.RequirementsModule
{
    public class RequirementsModuleTests : IDisposable
    {
        /// <summary>
        /// A folder of its own for each test instance, deleted by Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "req-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in: its container builds the module with the host's client
        // up to the requirements panel, whose WPF view Mono cannot load.
        [Fact]
        public void Plugin_builds_its_module_up_to_the_wpf_panel()
        {
            // CopyPlugin puts the plug-in into dir and returns its path for the host to run.
            string plugin = HostRun.CopyPlugin("Melnotro.Requirements.ServerModule.dll", dir);

            var (code, output) = HostRun.Run(plugin);

            // The host's output is the failure text, so an unexpected exit shows why.
            Assert.True(code == 1, output);
            Assert.Contains("could not be loaded", output);
            Assert.Contains("PresentationFramework", output);
        }

        // A server notice that a project's requirement block changed reaches the current project's
        // provider only when it names that project (in any case).
        [Fact]
        public void Requirements_change_notice_refreshes_only_the_current_project()
        {
            var changed = new List<RequirementID>();
            // Records every block id handed to OnRequirementsChanged, in order.
            var provider = HostObject.Of<IRequirementsDataProvider>(new Dictionary<string, Func<object[], object>>
            {
                ["OnRequirementsChanged"] = a => { changed.Add((RequirementID)a[0]); return null; },
            });
            var project = HostObject.Of<IProjectInfo>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ID"] = a => StrictIDFactory.ToStrictID<ProjectID>("PRJ-1"),
            });
            var service = HostObject.Of<IRequirementsServiceInternal>(new Dictionary<string, Func<object[], object>>
            {
                ["get_CurrentProject"] = a => project,
                ["get_CurrentProvider"] = a => provider,
            });
            // The module's base takes the client the host exported to the process.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>());
            // The service supplies the current project and provider, and the panel form is a fresh
            // ServerPanelForm.
            var module = new RequirementsServerModule(DXP.GlobalVars.Client, null, service, new DXP.ServerPanelForm());

            // prj-1 names PRJ-1 in another case and goes through; PRJ-2 is another project and is
            // dropped, so only BLOCK-7 is recorded.
            module.ReceiveNotification(Notice("prj-1", "BLOCK-7"));
            module.ReceiveNotification(Notice("PRJ-2", "BLOCK-8"));

            Assert.Equal(new[] { StrictIDFactory.ToStrictID<RequirementID>("BLOCK-7") }, changed);
        }

        // The current project may have no provider yet: its change notice is then left alone.
        [Fact]
        public void Change_notice_for_the_current_project_without_a_provider_is_ignored()
        {
            var project = HostObject.Of<IProjectInfo>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ID"] = a => StrictIDFactory.ToStrictID<ProjectID>("PRJ-1"),
            });
            // The service's dictionary has no get_CurrentProvider entry.
            var service = HostObject.Of<IRequirementsServiceInternal>(new Dictionary<string, Func<object[], object>>
            {
                ["get_CurrentProject"] = a => project,
            });
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>());
            var module = new RequirementsServerModule(DXP.GlobalVars.Client, null, service, new DXP.ServerPanelForm());

            // Record.Exception gives null when nothing is thrown.
            Assert.Null(Record.Exception(() => module.ReceiveNotification(Notice("PRJ-1", "BLOCK-7"))));
        }

        /// <summary>
        /// The notification also implements ITypedNotification and answers a fixed type string and
        /// code 14; its data object gives the project and block ids.
        /// </summary>
        private static INotification Notice(string projectId, string blockId)
        {
            var data = HostObject.Of<IDataForEDM_ProjectRequirementsNotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProjectId"] = a => projectId,
                ["GetBlockId"] = a => blockId,
            });
            return HostObject.Of<INotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetNotificationType"] = a => "melnotro.dxp.edm",
                ["GetNotificationCode"] = a => 14,
                ["GetNotificationData"] = a => data,
            }, typeof(ITypedNotification));
        }
    }
}
