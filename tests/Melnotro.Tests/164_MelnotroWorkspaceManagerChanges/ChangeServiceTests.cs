using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using Changes.Interfaces;
using Melnotro.DotNetSupport;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerChanges
{
    /// <summary>
    /// The change service the host creates by name (164's Entry): the change manager it makes for two
    /// projects gathers the engineering change orders the comparison asks for and lists them in the
    /// order they are applied (removals, changes, additions), each with its report line. (A document
    /// of no project: the project's ECO options are asked of the host's data-model helper, which the
    /// native workspace library hands out and Mono cannot load.)
    /// </summary>
    public class ChangeServiceTests
    {
        private static IChangeService CreateService()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Changes.dll"),
                "Melnotro.WorkspaceManager.Changes.Entry");
            return ((IChangeServiceFactory)((ObjectHandle)handle).Unwrap()).GetChangeService();
        }

        private static T Host<T>(Dictionary<string, Func<object[], object>> answers, params Type[] more) => HostObject.Of<T>(answers, more);

        private static IComponent Component(string designator, string comment) => Host<IComponent>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdPart,
            ["DM_LogicalDesignator"] = _ => designator,
            ["DM_Comment"] = _ => comment,
            ["DM_ShortDescriptorString"] = _ => designator,
        });

        [Fact]
        public void Change_manager_lists_the_enabled_changes_in_the_order_they_are_applied()
        {
            var document = Host<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_FileName"] = _ => "Main.SchDoc",
                ["DM_DocumentKind"] = _ => "SCH",
            });
            var net = Host<INet>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdNet,
                ["DM_ShortDescriptorString"] = _ => "VCC",
                ["DM_FullNetName"] = _ => "VCC",
            });

            var service = CreateService();
            var manager = service.CreateChangeManager(null, null, null, false);
            manager.CreateECO_AddObject(document, Component("R2", "1k"));
            manager.CreateECO_ChangeObject(document, TModificationKind.eModification_ChangeComponentComment, Component("R1", "10k"), Component("R1", "22k"));
            manager.CreateECO_RemoveObject(document, net);

            Assert.Equal(3, manager.GetModificationCount());
            var kinds = new List<string>();
            for (int i = 0; i < 3; i++)
                kinds.Add(((IModification2)manager.GetModification(i)).GetModificationKind().ToString());
            Assert.Equal(new[] { "eModification_RemoveNet", "eModification_ChangeComponentComment", "eModification_AddComponent" }, kinds);
            Assert.Equal("Main.SchDoc|SCH|Change Component Comments|Modify|10k -> 22k [R1]|In|Main.SchDoc|10k -> 22k [R1]", manager.GetModification(1).GetState_ReportString());
            Assert.Equal("Remove Nets", service.GetModificationTypeDescription(TModificationKind.eModification_RemoveNet));
        }

        // A net that is not in the other project's net class is removed from the class: the change is a
        // class member's removal, not a net's.
        [Fact]
        public void Removing_a_net_from_a_net_class_is_a_class_member_removal()
        {
            var document = Host<IDocument>(new Dictionary<string, Func<object[], object>> { ["DM_FileName"] = _ => "Board.PcbDoc" });
            var net = Host<INet>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdNet,
                ["DM_ShortDescriptorString"] = _ => "VCC",
            });
            var netClass = Host<IDMObject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdNetClass,
                ["DM_ShortDescriptorString"] = _ => "Power",
            });

            var manager = CreateService().CreateChangeManager(null, null, null, false);
            manager.CreateECO_RemoveMember(document, net, netClass);

            Assert.Equal(TModificationKind.DM_Class_RemoveNet, ((IModification2)manager.GetModification(0)).GetModificationKind());
        }
    
        // The host creates the entry by name and asks its change service for the change manager of two projects,
        // which holds no change until a comparison asks for one.
        [Fact]
        public void The_host_takes_the_change_manager_of_the_focused_project_and_another()
        {
            string focused = Path.Combine(Path.GetTempPath(), "changes-" + Guid.NewGuid().ToString("N") + ".PrjPcb"), other = Path.ChangeExtension(focused, ".2.PrjPcb");
            File.WriteAllText(focused, "R1\tU1\n");
            File.WriteAllText(other, "R1\tU1\n");
            try
            {
                var (code, output) = HostRun.Run("--project", focused, "--create", "Melnotro.WorkspaceManager.Changes.Entry",
                    Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Changes.dll"), "CreateChangeManager=Target=" + other);

                Assert.True(code == 0, output);
                Assert.Contains("Host: Melnotro.WorkspaceManager.Changes.Entry.CreateChangeManager: 0 changes", output);
            }
            finally
            {
                File.Delete(focused);
                File.Delete(other);
            }
        }
    }
}
