using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils;
using Melnotro.Sch.Interfaces.Editor;
using Xunit;

namespace Melnotro.Tests.SchEditorExternalDataAccess
{
    public class SchEditorExternalDataAccessTests
    {
        [Fact]
        public void TheCoreLoadsTheEditorsDataAccessByNameAndANewReuseBlockGetsAFreeName()
        {
            // As the schematic core joins it: Melnotro.Sch.Editor.dll beside the core, its
            // ExternalDataAccess created by name (the test runner may run the core from a copy of
            // its own: the editor's dll is put beside it, as the program ships them).
            string coreFolder = Path.GetDirectoryName(typeof(ExternalDataAccessProvider).Assembly.Location);
            string editorFile = Path.Combine(coreFolder, "Melnotro.Sch.Editor.dll");
            if (!File.Exists(editorFile))
                File.Copy(typeof(ReuseBlocksProcessor).Assembly.Location, editorFile);
            // The core's data model factory, as the schematic server creates it: its context registers
            // the data access, loaded when first asked for.
            Activator.CreateInstance(typeof(ExternalDataAccessProvider).Assembly.GetType("Melnotro.Sch.Core.SchDataModelFactory"));
            IExternalDataAccess externalDataAccess = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IExternalDataAccess>();

            Assert.Equal("Melnotro.Sch.Editor.ExternalDataAccess.ExternalDataAccess", externalDataAccess.GetType().FullName);
            var usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Amp", "AMP_1" };
            Assert.Equal("Amp_2", externalDataAccess.GetUsableReuseBlockName("Amp", usedNames));
            Assert.Contains("Amp_2", usedNames);
        }

        [Theory]
        [InlineData("Amp", "Amp_1")]
        [InlineData("Amp3", "Amp_4")]
        [InlineData("Block_9", "Block_10")]
        [InlineData("Block_", "Block_1")]
        [InlineData("12", "13")]
        [InlineData("U007", "U_8")]
        [InlineData("X99999999999", "X99999999999_1")]
        public void TheNextBlockNameCountsOnItsTrailingNumber(string name, string next)
        {
            ReuseBlocksProcessor.GetNextBlockName(ref name);

            Assert.Equal(next, name);
        }
    }
}
