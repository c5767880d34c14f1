/*
 * Tests the MBA properties view: the unit converter between text and internal lengths, and a view
 * model that edits several mates at once. Mate builds a host mate whose offset lives in a captured
 * local, so calls to SetXOffset are visible through GetXOffset. DataObject wires a real Autofac
 * container with the plugin's configurator and a Host that stands in for the platform services. It
 * then asks the data object factory to wrap a mate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.MBA;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.ValueConverters;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.Views;
using Melnotro.Tests.GalroZo;
using RT_MBA.DataModel;
using RT_MBA.Types;
using Xunit;

namespace Melnotro.Tests.MbaViews
{
    public class MbaViewsTests
    {
        /// <summary>
        /// The host serves itself for every Resolve call until Built is set, which covers the calls
        /// the configurator makes. After that it forwards Resolve and ResolveAll to the built
        /// container.
        /// </summary>
        private class Host : IDependencyContainer, IDataObjectHelper, IUiService, IViewRepresentationService
        {
            public Autofac.IContainer Built;
            public T Resolve<T>() => Built == null ? (T)(object)this : Built.Resolve<T>();
            public IEnumerable<T> ResolveAll<T>() => Built == null ? Enumerable.Empty<T>() : Built.Resolve<IEnumerable<T>>();
            public void UpdateSelectionView(object document) { }
        }

        private static IMBA_Mate Mate(int xOffset, TMBAMateType type = TMBAMateType.mtAuto)
        {
            // Each entry maps a method name to its handler. SetXOffset writes the captured
            // xOffset, and GetXOffset reads the same variable.
            return HostObject.Of<IMBA_Mate>(new Dictionary<string, Func<object[], object>>
            {
                ["GetObjectKind"] = _ => TMBAObjectKind.okMate,
                ["GetMateType"] = _ => type,
                ["GetXOffset"] = _ => xOffset,
                ["SetXOffset"] = a => { xOffset = (int)a[0]; return null; },
            });
        }

        // The data objects as 280's configurator makes them; 207's own configurator scans an
        // assembly of WPF converters that Mono cannot load.
        private static MbaMateDataObject DataObject(IMBA_Mate mate)
        {
            var host = new Host();
            var builder = new ContainerBuilder();
            new Melnotro.Designer.InteractiveProperties.Providers.MBA.PluginDependencyContainerConfigurator().Configure(host, builder);
            // The host is registered as the dependency container, so objects the container
            // resolves reach back to the same host.
            builder.RegisterInstance(host).As<IDependencyContainer>();
            host.Built = builder.Build();
            return (MbaMateDataObject)host.Built.Resolve<IMbaDataObjectFactory>().CreateDataObjectFromExternalObject(mate);
        }

        [Fact]
        public void Lengths_show_in_the_documents_unit_and_entries_are_read_back_to_internal_units()
        {
            var converter = new MBAUnitValueConverter();

            // The asserts imply 10000 internal units per mil. So 254000 is 25.4 mil, which is
            // 0.64516 mm and shows as 0.645mm.
            Assert.Equal("0.645mm", converter.Convert(254000, MeasurementSystem.Metric));
            Assert.Equal("25.4mil", converter.Convert(254000, MeasurementSystem.Imperial));
            // int.MaxValue marks a value that does not apply. It is shown as "N/A", and "na" reads
            // back to it.
            Assert.Equal("N/A", converter.Convert(int.MaxValue, MeasurementSystem.Metric));
            // A comma is accepted as the decimal separator. 1 mm is 39.3701 mil, which is 393701
            // internal units.
            Assert.Equal(393701, ((SmartNumericValue<int>)converter.ConvertBack("1,0mm", MeasurementSystem.Metric)).Value);
            // "1mil*2" is evaluated as an expression, giving 2 mil, which is 20000 units.
            Assert.Equal(20000, ((SmartNumericValue<int>)converter.ConvertBack("1mil*2", MeasurementSystem.Imperial)).Value);
            Assert.Equal(int.MaxValue, ((SmartNumericValue<int>)converter.ConvertBack("na", MeasurementSystem.Metric)).Value);
            // Empty text throws FormatException instead of producing a value.
            Assert.Throws<FormatException>(() => converter.ConvertBack("", MeasurementSystem.Metric));
        }

        [Fact]
        public void A_relative_entry_moves_each_selected_mate_from_its_own_offset()
        {
            var first = Mate(10000);
            var second = Mate(30000, TMBAMateType.mtParallel);
            var viewModel = new MbaMateViewModel { DataObjects = new[] { DataObject(first), DataObject(second) } };
            // "!+2" is read as a relative entry in the imperial system: add 2 mil, which is 20000
            // units, to each mate's own offset.
            var entry = new MBAUnitValueConverter().ConvertBack("!+2", MeasurementSystem.Imperial);

            viewModel.XOffset = (SmartNumericValue<int>)entry;

            // Each mate moves by 20000 from its own start: 10000 becomes 30000 and 30000 becomes
            // 50000. They are not both set to one value.
            Assert.Equal(new[] { 30000, 50000 }, new[] { first.GetXOffset(), second.GetXOffset() });
            // After the edit the view model's value is asserted as 30000, the first mate's new
            // offset.
            Assert.Equal(30000, viewModel.XOffset.Value);
        }
    }
}
