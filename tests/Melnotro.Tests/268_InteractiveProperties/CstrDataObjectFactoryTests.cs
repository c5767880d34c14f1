/*
 * Resolves the constraint data object factory through the plugin's Autofac registrations and maps
 * page objects to data objects. The Container double serves as both dependency container and data
 * object helper. Before Built is set, Resolve returns the double itself and ResolveAll returns
 * nothing; afterwards both go to Autofac. Page implements both the clearance and the pin-pair
 * interfaces, and its Type field decides which data object the factory makes. The test also checks
 * that the data object reads and writes through to the page rather than keeping copies.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using InteractiveProperties.Providers.VM.DataModel;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts;
using Xunit;

namespace Melnotro.Tests.CstrDataModel
{
    public class CstrDataObjectFactoryTests
    {
        private class Container : IDependencyContainer, IDataObjectHelper
        {
            /// <summary>
            /// Null until Factory has built the Autofac container.
            /// </summary>
            public Autofac.IContainer Built;
            /// <summary>
            /// Before the build, this cast succeeds only for IDependencyContainer,
            /// IDataObjectHelper or object; any other type throws InvalidCastException.
            /// </summary>
            public T Resolve<T>() => Built == null ? (T)(object)this : Built.Resolve<T>();
            public IEnumerable<T> ResolveAll<T>() => Built == null ? Enumerable.Empty<T>() : Built.Resolve<IEnumerable<T>>();
        }

        private class Set : IClearanceConstraintSetEntity
        {
            public string Name;
            public bool IsValidForCurrentBoard() => true;
            public string GetName() => Name;
            public ConstraintSetType GetSetType() => ConstraintSetType.Clearance;
            public int GetClearanceByLayerCount() => 0;
            public IClearanceByLayerEntity GetClearanceByLayer(int index) => null;
        }

        private class Page : IClearanceEntity, IElectricalPinPairsEntity
        {
            /// <summary>
            /// The factory chooses by GetEntityType, so changing this field switches which data
            /// object a Page gets.
            /// </summary>
            public ObjectType Type = ObjectType.Clearance;
            public List<Set> Sets = new List<Set> { new Set { Name = "Tight" }, new Set { Name = "Loose" } };
            public ObjectType GetEntityType() => Type;
            public UnitSystem UnitSystem { get; set; }
            public bool ZoomSelected { get; set; }
            public bool IsMaskOverlay { get; set; }
            public bool IsDimOverlay { get; set; }
            public bool IsNormalOverlay { get; set; }
            public bool SelectPrimitives { get; set; }
            public bool ShowDefaultValues { get; set; }
            public bool ShowOnlyCustomValues { get; set; }
            public bool IsReadOnly => false;
            public bool IgnorePadToPadClearanceWithinFootprint { get; set; }
            public bool IgnoreKeepoutPrimitivesClearance { get; set; }
            public int GetConstraintSetCount() => Sets.Count;
            public IClearanceConstraintSetEntity GetConstraintSet(int index) => Sets[index];
            /// <summary>
            /// The cast works only for this test's Set instances.
            /// </summary>
            public void RemoveConstraintSet(IClearanceConstraintSetEntity sourceObject) => Sets.Remove((Set)sourceObject);
        }

        private static ICstrDataObjectFactory Factory()
        {
            var builder = new ContainerBuilder();
            var container = new Container();
            // The configurator receives the container before it is built, when Resolve still
            // returns the double itself.
            new PluginDependencyContainerConfigurator().Configure(container, builder);
            // Registering the double lets resolved services depend on IDependencyContainer and
            // receive this same object, which delegates to Autofac once built.
            builder.RegisterInstance(container).As<IDependencyContainer>();
            container.Built = builder.Build();
            // Built is set on the line above, so this Resolve goes through Autofac.
            return container.Resolve<ICstrDataObjectFactory>();
        }

        [Fact]
        public void A_clearance_page_gets_its_data_object_that_lists_and_removes_its_constraint_sets()
        {
            var page = new Page { UnitSystem = UnitSystem.Imperial };
            var dataObject = (ClearanceDataObject)Factory().CreateDataObjectFromExternalObject(page);

            // The names are read through the page's count and index accessors, in list order.
            Assert.Equal(new[] { "Tight", "Loose" }, dataObject.ConstraintSets.Select(s => s.Name));
            dataObject.RemoveConstraintSet(dataObject.ConstraintSets[0]);
            // Removing through the data object removes the set from the page's own list.
            Assert.Equal(new[] { "Loose" }, page.Sets.Select(s => s.Name));

            // DisplayUnit is read from the page on each access: Imperial maps to Imperial, and
            // after the page switches to Integer it reads SI.
            Assert.Equal(BaseCstrDataObject.CmUnitSystem.Imperial, dataObject.DisplayUnit);
            page.UnitSystem = UnitSystem.Integer;
            Assert.Equal(BaseCstrDataObject.CmUnitSystem.SI, dataObject.DisplayUnit);
            dataObject.SelectPrimitives = true;
            // Setting SelectPrimitives on the data object sets IsMaskOverlay on the page.
            Assert.True(page.IsMaskOverlay);
        }

        [Fact]
        public void Each_page_kind_gets_the_data_object_of_its_id_and_other_objects_none()
        {
            var factory = Factory();
            // A Page whose type is ElectricalPinPair gets an ElectricalPinPairsDataObject, even
            // though the same class also serves clearance pages.
            Assert.IsType<ElectricalPinPairsDataObject>(factory.CreateDataObjectFromExternalObject(new Page { Type = ObjectType.ElectricalPinPair }));
            // An object that is not a page entity gives null rather than an exception.
            Assert.Null(factory.CreateDataObjectFromExternalObject(new object()));
        }
    }
}
