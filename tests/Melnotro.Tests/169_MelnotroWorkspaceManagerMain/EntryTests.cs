using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerMain
{
    /// <summary>
    /// The workspace manager's entry as the host creates it by name (the host stand-in, through
    /// DotNetSupport's CreateObject): the comparison manager (165) and the difference service (168) it
    /// registers compare the compiled designs of two project files the test writes.
    /// </summary>
    public class EntryTests
    {
        [Fact]
        public void Two_projects_compare_through_the_services_the_entry_registers()
        {
            string folder = Path.Combine(Path.GetTempPath(), "WorkspaceManagerMain." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string reference = Path.Combine(folder, "Reference.PrjPcb"), target = Path.Combine(folder, "Target.PrjPcb");
            File.WriteAllLines(reference, new[] { "R1\tAAAAAAAA\t10k", "R2\tBBBBBBBB\t1k", "C1\tCCCCCCCC\t100n" });
            File.WriteAllLines(target, new[] { "R1\tAAAAAAAA\t22k", "C1\tCCCCCCCC\t100n" });

            var (code, output) = HostRun.Run("--workspace-manager", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Main.dll"),
                $"Compare={reference}|{target}");

            Assert.True(code == 0, output);
            Assert.Contains("(Melnotro.WorkspaceManager.Main.Entry)", output);
            Assert.Contains("Host: compared Reference.PrjPcb with Target.PrjPcb: 2 differences", output);
            // R2 only in the reference; R1 matched by its unique id with another comment; C1 the same.
            Assert.Contains("Host: difference eDifference_ExtraComponent R2 1k | -", output);
            Assert.Contains("Host: difference eDifference_ComponentComment R1 10k | R1 22k", output);
        }

        // A component whose unique id matches none: the comparison asks how to link the rest (the host's task dialog,
        // which the stand-in's user cancels), then reports it on either side.
        [Fact]
        public void Unmatched_unique_ids_ask_for_component_links_and_a_cancel_leaves_them_unmatched()
        {
            string folder = Path.Combine(Path.GetTempPath(), "WorkspaceManagerMain." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string reference = Path.Combine(folder, "Reference.PrjPcb"), target = Path.Combine(folder, "Target.PrjPcb");
            File.WriteAllLines(reference, new[] { "R1\tAAAAAAAA\t10k", "R2\tBBBBBBBB\t1k" });
            File.WriteAllLines(target, new[] { "R1\tAAAAAAAA\t10k", "R2\tZZZZZZZZ\t1k" });

            var (code, output) = HostRun.Run("--workspace-manager", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Main.dll"),
                $"Compare={reference}|{target}");

            Assert.True(code == 0, output);
            Assert.Contains("Host: task dialog (Cancel) [Component Links] Failed to match 1 of 2 Components using Unique identifiers", output);
            Assert.Contains("(options: Automatically Create Component Links; Manual Component Links)", output);
            Assert.Contains("Host: difference eDifference_ExtraComponent R2 1k | -", output);
            Assert.Contains("Host: difference eDifference_ExtraComponent - | R2 1k", output);
        }

        // Accepted (--confirm), the components are linked automatically by their designators; a reference component
        // without a unique id ($$$) keeps its match through the comparison, which reports its pair's differences.
        [Fact]
        public void Unmatched_unique_ids_accepted_are_matched_by_designators()
        {
            string folder = Path.Combine(Path.GetTempPath(), "WorkspaceManagerMain." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string reference = Path.Combine(folder, "Reference.PrjPcb"), target = Path.Combine(folder, "Target.PrjPcb");
            File.WriteAllLines(reference, new[] { "R1\tAAAAAAAA\t10k", "R2\t$$$\t1k" });
            File.WriteAllLines(target, new[] { "R1\tAAAAAAAA\t10k", "R2\tZZZZZZZZ\t2k" });

            var (code, output) = HostRun.Run("--confirm", "--workspace-manager", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Main.dll"),
                $"Compare={reference}|{target}");

            Assert.True(code == 0, output);
            Assert.Contains("Host: task dialog (Automatically Create Component Links) [Component Links]", output);
            Assert.Contains("Host: compared Reference.PrjPcb with Target.PrjPcb: 1 differences", output);
            Assert.Contains("Host: difference eDifference_ComponentComment R2 1k | R2 2k", output);
        }
    }
}
