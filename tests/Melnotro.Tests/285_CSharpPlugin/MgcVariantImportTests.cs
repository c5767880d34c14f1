/*
 * Runs the MgcVariantMigrator plugin through HostRun over a variants file and a project file, both
 * written fresh for every run. Run copies the plugin, writes both files and puts the plugin path
 * ahead of the given arguments. The asserts read the host's output lines, which show the variants
 * added, the parts marked not fitted and the parts skipped.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.MgcVariantMigrator
{
    /// <summary>
    /// Part 285 on the host stand-in: ImportMgcVariants reads a tab-separated variants file (two
    /// leading columns, then one column per variant) into the project in focus. Not-fitted parts
    /// need no vault; alternates are looked up in the vault through the native server manager.
    /// </summary>
    public class MgcVariantImportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mgc-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        private (int Code, string Output) Run(params string[] args)
        {
            string plugin = HostRun.CopyPlugin("MgcVariantMigrator.dll", dir);
            // The header gives RefDes, PN, then variants V1 and V2. An "unplaced" cell, in either
            // case, marks a part not fitted in that variant: R1 and U1 in V1, R2 in V2.
            File.WriteAllText(Path.Combine(dir, "variants.txt"),
                "RefDes\tPN\tV1\tV2\nR1\tP-1\tunplaced\t\nR2\tP-2\t\tUnplaced\nU1\tP-3\tunplaced\t\n");
            // U1's unique id holds '@', unlike R1's and R2's.
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "R1\tAAA\nR2\tBBB\nU1\tCCC@1\n");
            string[] all = new string[args.Length + 1];
            all[0] = plugin;
            args.CopyTo(all, 1);
            return HostRun.Run(all);
        }

        private string Import => "MgcVariantMigrator:ImportMgcVariants=FileName=" + Path.Combine(dir, "variants.txt");

        [Fact]
        public void Import_adds_each_variant_with_its_not_fitted_parts_once()
        {
            // The import runs twice. The second run finds V1 and V2 already there and omits them,
            // so each not-fitted part is added once.
            var (code, output) = Run("--project", Path.Combine(dir, "Board.PrjPcb"), Import, Import);

            Assert.True(code == 0, output);
            Assert.Contains(string.Join(Environment.NewLine,
                "Host: output Add Project Variant: V1",
                "Host: output Add Not Fitted. RefDes: R1",
                // A component whose unique id holds '@' is no original component.
                "Host: output Designator does not exist in project. RefDes: U1  PN: unplaced ",
                "Host: output Add Project Variant: V2",
                "Host: output Add Not Fitted. RefDes: R2"), output);
            Assert.Contains("This variant already exist and will be omitted V1", output);
            Assert.Contains("This variant already exist and will be omitted V2", output);
        }

        [Fact]
        public void Without_a_project_in_focus_nothing_is_read()
        {
            var (code, output) = Run(Import);

            Assert.True(code == 0, output);
            Assert.Contains("Host: output Prepare unsuccesful", output);
            // With no project, the import stops before reading the file.
            Assert.DoesNotContain("Reading variants", output);
        }

        [Fact]
        public void Without_a_file_name_the_file_dialog_asks_and_cancelled_imports_nothing()
        {
            // With no FileName, the import opens a file dialog; when that is cancelled, nothing is
            // written to the output.
            var (code, output) = Run("--project", Path.Combine(dir, "Board.PrjPcb"), "MgcVariantMigrator:ImportMgcVariants");

            Assert.True(code == 0, output);
            Assert.Contains("Host: dialog [Open]", output);
            Assert.DoesNotContain("Host: output", output);
        }
    }
}
