using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.Importer;
using SelsaRix.Serializer.Model;
using Xunit;

namespace Melnotro.Tests.SelsaRixImporter
{
    /// <summary>
    /// The browser links the add-ins open for a SelsaRix document: an assembly's BOM in the
    /// multi-level view, a part's catalog (inventory) in the single view, with the CAD system and the
    /// user's token (none here: no credentials are configured, so no sign-in is attempted).
    /// </summary>
    public class LinkProviderTests
    {
        private static LinkProvider Provider() =>
            new LinkProvider(new ConfigurationModelMelnotro { UrlApi = "http://localhost:1" });

        private static string App => Utils.GetAppUrlByApiUrl("http://localhost:1");

        [Fact]
        public void AnAssemblyOpensItsBomInTheMultiLevelView()
        {
            var link = Provider().ResolveBOMLink("b42", CADEntityType.Assembly);

            Assert.StartsWith(App + "/spreadsheet/bom/b42?viewMode=multiple&cadSystem=", link);
            Assert.EndsWith("&token=", link);
        }

        [Fact]
        public void APartOpensItsCatalogInTheSingleViewAndNoIdGivesNoLink()
        {
            var provider = Provider();

            Assert.StartsWith(App + "/spreadsheet/inventory/c7?viewMode=single&cadSystem=", provider.ResolveBOMLink("c7", CADEntityType.Part));
            Assert.Equal(string.Empty, provider.ResolveBOMLink("", CADEntityType.Part));
        }
    }
}
