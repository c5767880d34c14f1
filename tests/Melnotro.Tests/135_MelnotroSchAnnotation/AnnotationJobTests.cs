/*
 * Runs the host executable end to end. Each test writes a plain-text sheet into its own temporary
 * folder and runs the host with the workspace manager library and one or more Annotate=mode|path
 * jobs. It then reads the designators back from the file. The --confirm switch decides how the
 * host answers the change-order prompt, and the assertions see that answer in the host's output.
 * Dispose removes the folder afterwards, so every test has to create it first.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.SchAnnotation
{
    /// <summary>
    /// The annotation job as the workspace manager runs it on the host stand-in: its entry created by
    /// name, the project's quiet annotation (167) loading 135 from the system folder, the new
    /// designators turned into a change order (164) that the host performs on the sheet's components.
    /// </summary>
    public class AnnotationJobTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder, since xUnit constructs the class
        /// once per test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "annotation-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Directory.Delete with recursive true also removes the sheet; it throws if the folder was
        /// never created, which is why both Annotate and the missing-sheet test create it.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// The same designators in the same order as AnnotationTests uses, so the host run must
        /// give the same R2, R1, R3, C1.
        /// </summary>
        private (int Code, string Output, string[] Designators) AnnotateQuiet(bool confirm) => Annotate("AnnotateQuiet", confirm, "R?", "R1", "R?", "C?");

        private (int Code, string Output, string[] Designators) Annotate(string mode, bool confirm, params string[] sheetDesignators)
        {
            Directory.CreateDirectory(dir);
            string sheet = Path.Combine(dir, "Sheet1.SchDoc");
            // Each designator becomes a component record followed by its designator line; part i
            // sits at x = (i + 1) * 1000000, so list order is also left-to-right order on the
            // sheet, e.g. the third entry at 3000000.
            File.WriteAllLines(sheet, sheetDesignators.SelectMany((designator, i) => new[]
            {
                $"eSchComponent LibReference=Part{i} Location={(i + 1) * 1000000},5000000",
                $"  eDesignator Text={designator}",
            }));
            // One job value packs the annotation mode and the sheet path, separated by '|'.
            var arguments = new[] { "--workspace-manager", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Main.dll"), $"Annotate={mode}|{sheet}" };
            // Without --confirm the host answers the designator change prompt with No, as the
            // declined test's output shows.
            var (code, output) = HostRun.Run(confirm ? new[] { "--confirm" }.Concat(arguments).ToArray() : arguments);
            // Only designator lines are kept, in file order, and the value is the text after the
            // first '=', so "  eDesignator Text=R?" yields "R?".
            var designators = File.ReadAllLines(sheet).Where(l => l.Contains("eDesignator")).Select(l => l.Split('=')[1]).ToArray();
            return (code, output, designators);
        }

        [Fact]
        public void Annotating_a_sheet_quietly_renumbers_its_designators_once_the_change_order_is_confirmed()
        {
            // R1 is already taken, so the two R? parts get R2 and R3 in sheet order, and C? starts
            // its own count at C1; these three question-mark parts are the three updates the
            // prompt reports.
            var (code, output, designators) = AnnotateQuiet(true);

            Assert.True(code == 0, output);
            Assert.Contains("Host: confirmation (Yes) [Confirm Designator Changes] There are 3 Designators Requiring Update", output);
            Assert.Equal(new[] { "R2", "R1", "R3", "C1" }, designators);
        }

        [Fact]
        public void A_declined_change_order_leaves_the_sheet_as_it_was()
        {
            var (code, output, designators) = AnnotateQuiet(false);

            Assert.True(code == 0, output);
            Assert.Contains("Host: confirmation (No) [Confirm Designator Changes] There are 3 Designators Requiring Update", output);
            Assert.Equal(new[] { "R?", "R1", "R?", "C?" }, designators);
            // A declined order must not write the sheet either, hence the check for the host's
            // save message.
            Assert.DoesNotContain("Host: saved", output);
        }

        [Fact]
        public void A_missing_sheet_fails_its_annotation_and_the_next_one_still_runs()
        {
            Directory.CreateDirectory(dir);
            string missing = Path.Combine(dir, "Missing.SchDoc");
            string sheet = Path.Combine(dir, "Sheet1.SchDoc");
            File.WriteAllLines(sheet, new[] { "eSchComponent LibReference=Part0 Location=1000000,5000000", "  eDesignator Text=C?" });

            // Two jobs run in one host call with the missing sheet first, so the assertions show
            // that a failure does not stop the job after it.
            var (code, output) = HostRun.Run("--confirm", "--workspace-manager", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.Main.dll"),
                "Annotate=AnnotateQuiet|" + missing, "Annotate=AnnotateQuiet|" + sheet);

            // The run reports exit code 3 once a job has failed, even though the second sheet was
            // still annotated.
            Assert.Equal(3, code);
            Assert.Contains("Host: annotation AnnotateQuiet failed: FileNotFoundException", output);
            Assert.Contains(missing, output);
            Assert.Contains("eDesignator Text=C1", File.ReadAllText(sheet));
        }

        [Fact]
        public void Resetting_duplicates_resets_all_but_the_first_of_a_duplicated_designator()
        {
            // The second R1 is the duplicate and becomes R?; the first R1, C1 and R2 are unique
            // and stay as they are.
            var (code, output, designators) = Annotate("AnnotateResetDuplicates", true, "R1", "C1", "R1", "R2");

            Assert.True(code == 0, output);
            Assert.Equal(new[] { "R1", "C1", "R?", "R2" }, designators);
        }
    }
}
