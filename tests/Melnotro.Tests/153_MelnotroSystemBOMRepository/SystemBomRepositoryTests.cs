/*
 * Saves a SystemBom to a temporary XML file and reads it back through SystemBomRepository,
 * checking its components, their alternates and its variants. The constructor installs a chain on
 * the static GlobalVars.Client: its GetClientAPI returns an object whose GetAnalyticsMonitor
 * returns a monitor. Dispose clears the client and deletes the file. xUnit makes a new instance
 * per test, so every test gets its own file path and a fresh client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using Melnotro.SystemBOM;
using Melnotro.SystemBOM.Repository;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.SystemBOMRepository
{
    /// <summary>
    /// The BOM repository over a system BOM file: which items it yields, their alternates and the
    /// variants their quantities name.
    /// </summary>
    public class SystemBomRepositoryTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test instance's file apart from the others.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "system-bom-" + Guid.NewGuid().ToString("N") + ".xml");

        public SystemBomRepositoryTests()
        {
            // The BOM's analytics monitor asks for the host's once per process (BOM export tests too).
            var monitor = HostObject.Of<RT_AnalyticsMonitorInterface.IAnalyticsMonitor>(new Dictionary<string, Func<object[], object>>());
            // Only GetAnalyticsMonitor is answered on the client API object.
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["GetAnalyticsMonitor"] = a => monitor });
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
        }

        public void Dispose()
        {
            // GlobalVars.Client is static, so it is reset to keep this client from reaching later
            // tests.
            GlobalVars.Client = null;
            File.Delete(file);
        }

        /// <summary>
        /// Sets each named parameter on a new BomItem. A repeated name overwrites the earlier
        /// value.
        /// </summary>
        private static BomItem Item(params (string Name, string Value)[] parameters)
        {
            var item = new BomItem();
            foreach (var (name, value) in parameters)
            {
                item.Parameters[name] = value;
            }
            return item;
        }

        [Fact]
        public void ItemsWithAQuantityComeWithTheirAlternates_AndTheVariantsTheirQuantitiesName()
        {
            var bom = new Melnotro.SystemBOM.SystemBom { ParameterSources = new Dictionary<string, string>() };
            // R1 has %ID% 1, two units overall, three in variant Full and none in Lite.
            bom.Items.Add(Item(("Designator", "R1"), ("%ID%", "1"), ("Quantity", "2"), ("Quantity@Full", "3"), ("Quantity@Lite", "0")));
            // %PARENTID% 1 ties this item to R1 as its alternate.
            bom.Items.Add(Item(("Designator", "R1"), ("%PARENTID%", "1"), ("Quantity", "1"), ("Comment", "alt")));
            // With a zero quantity, C1 is left out.
            bom.Items.Add(Item(("Designator", "C1"), ("Quantity", "0")));
            // D1 has a quantity and is kept even though it is marked not fitted.
            bom.Items.Add(Item(("Designator", "D1"), ("Quantity", "1"), ("Fitted", "NotFitted")));
            bom.Save(file);

            var repository = new SystemBomRepository(file);

            var components = repository.Components.ToList();
            Assert.Equal(new[] { "R1", "D1" }, components.Select(c => c.PhysicalDesignator));
            // C1, without a quantity, is left out; the alternate takes number 2.
            Assert.Equal(new[] { 1, 3 }, components.Select(c => c.Index));
            // The alternate is attached to R1 with R1 as its parent rather than listed as its own
            // component.
            var alternate = Assert.Single(components[0].AlternateItems);
            Assert.Equal("alt", alternate.Comment);
            Assert.Same(components[0], alternate.Parent);
            Assert.True(alternate.IsAlternateItem);
            Assert.False(components[1].IsFitted);

            // Reading the parameters finds the variants in which the item is fitted.
            Assert.Contains(components[0].Parameters, p => p.Name == "Quantity@Full");
            // R1 is fitted only in Full, because Lite's quantity is 0. The repository's Variants
            // still lists every variant any quantity names, Lite included.
            Assert.Equal(new[] { "Full" }, components[0].Variations.Keys);
            Assert.Equal(new[] { "Full", "Lite" }, repository.Variants.OrderBy(v => v));
        }

        [Fact]
        public void ARepositoryWithoutAFileHasNoVariants()
        {
            // An empty path gives a repository with no variants rather than an exception.
            Assert.Empty(new SystemBomRepository(string.Empty).Variants);
        }
    }
}
