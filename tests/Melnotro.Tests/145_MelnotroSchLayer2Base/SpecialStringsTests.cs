/*
 * Writes a .SpecialStrings file next to a project path and checks how ProjectSpecialStringResolver
 * reads it. Parameters and managed parameters are two separate lookups by name, and names ignore
 * case. A file that is not valid JSON gives empty lookups without throwing.
 */
using System.IO;
using Melnotro.Sch.Layer2Base.Design;
using Xunit;

namespace Melnotro.Tests.SchLayer2Base
{
    /// <summary>
    /// The project's special strings, read from the .SpecialStrings file beside the project file.
    /// </summary>
    public class SpecialStringsTests
    {
        [Fact]
        public void Parameters_and_managed_parameters_are_read_by_name_ignoring_case_and_a_broken_file_gives_none()
        {
            // Uses a random folder for each run; the project file itself is never created, only
            // its path is passed.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var project = Path.Combine(folder, "Board.PrjPcb");
                File.WriteAllText(Path.Combine(folder, ".SpecialStrings"),
                    "{ \"Parameters\": { \"Revision\": \"B\", \"Author\": \"Ann\" }, \"ManagedParameters\": { \"ItemId\": \"PRJ-7\" } }");

                var resolver = new ProjectSpecialStringResolver(project);
                Assert.True(resolver.TryGet("revision", out var revision));
                Assert.Equal("B", revision);
                // ItemId exists only among the managed parameters, so the plain lookup fails.
                Assert.False(resolver.TryGet("ItemId", out _));
                Assert.True(resolver.TryGetManagedParameter("ITEMID", out var item));
                Assert.Equal("PRJ-7", item);
                Assert.Single(resolver.ManagedParametersDictionary);

                // Truncated JSON; a new resolver is built to read the rewritten file.
                File.WriteAllText(Path.Combine(folder, ".SpecialStrings"), "{ \"Parameters\": { \"Revision\": ");
                var broken = new ProjectSpecialStringResolver(project);
                Assert.False(broken.TryGet("Revision", out _));
                Assert.Empty(broken.ManagedParametersDictionary);
            }
            finally
            {
                // The recursive delete also removes the .SpecialStrings file.
                Directory.Delete(folder, true);
            }
        }
    }
}
