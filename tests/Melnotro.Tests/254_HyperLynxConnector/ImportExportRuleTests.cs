using System.IO;
using HyperLynxConnector;
using Xunit;

namespace Melnotro.Tests.HyperLynxConnectorTests
{
    /// <summary>
    /// The connector's rules that stand without its panel (whose view model names WPF types, which Mono
    /// lacks): an IBIS file's components and the PI export's VRM lines.
    /// </summary>
    public class ImportExportRuleTests
    {
        [Fact]
        public void AnIbisFilesComponentsAreItsComponentKeywordsAtLineStart()
        {
            string ibis = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(ibis, new[] { "[IBIS Ver] 5.0", "[Component]  DDR4_X8 ", "|[Component] commented", " [Component] indented", "[Component] FPGA" });
                Assert.Equal(new[] { "DDR4_X8", "FPGA" }, HyperLynx_Import.Get_ComponentsList_fromIBIS(ibis));
                Assert.Empty(HyperLynx_Import.Get_ComponentsList_fromIBIS(ibis + ".missing"));
            }
            finally
            {
                File.Delete(ibis);
            }
        }

        [Fact]
        public void APiVrmLineNamesTheRowsValueAndChoice()
        {
            var row = new PIRow { Name = "U1", Value = 1.5f, Checked = true };
            Assert.Equal("(PIRow TYPE=VRM Name=U1 Value=1.5 Checked=True )\n", HyperLynx_Export.BUD_PI_VRM_ItemLine("VRM", row));
        }
    }
}
