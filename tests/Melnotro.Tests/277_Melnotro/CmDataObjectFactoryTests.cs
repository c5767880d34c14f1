/*
 * Builds the constraint manager plug-in's data object factory in an Autofac container, as the host
 * would, and checks what it makes of a design entity. It checks two things: column groups whose
 * visibility flows down to their rules and back up, and the overlay kind written back to the
 * design. The Design class keeps its two rule columns as fields, so the test can see the edits
 * made through the data object.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using InteractiveProperties.Providers.CM.DataModel;
using InteractiveProperties.Providers.CM.DataModel.Contracts;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel;
using Xunit;

namespace Melnotro.Tests.CmDataModel
{
    public class CmDataObjectFactoryTests
    {
        /// <summary>
        /// Container serves two roles. While the configurator runs, Built is null, so Resolve
        /// returns this object cast to the requested type (an InvalidCastException if it does not
        /// implement it) and ResolveAll returns nothing. Once Built is set, both forward to the
        /// Autofac container.
        /// </summary>
        private class Container : IDependencyContainer, IDataObjectHelper
        {
            public Autofac.IContainer Built;
            public T Resolve<T>() => Built == null ? (T)(object)this : Built.Resolve<T>();
            public IEnumerable<T> ResolveAll<T>() => Built == null ? Enumerable.Empty<T>() : Built.Resolve<IEnumerable<T>>();
        }

        private class Column : IColumnRuleEntity
        {
            public string ColumnName { get; set; }
            /// <summary>
            /// Columns start visible, so the test's first change is hiding them.
            /// </summary>
            public bool IsVisible { get; set; } = true;
        }

        private class Group : Column, IColumnGroupRuleEntity
        {
            public IColumnRuleEntity[] ChildrenColumns { get; set; }
        }

        private class Design : IDesignEntity
        {
            /// <summary>
            /// These are fields rather than objects built per call, so Columns returns the same two
            /// objects every time and the test can read the visibility the data object set on them.
            /// </summary>
            public Column Width = new Column { ColumnName = "Width" }, Clearance = new Column { ColumnName = "Clearance" };
            public ObjectType GetEntityType() => ObjectType.Design;
            public UnitSystem UnitSystem { get; set; }
            public bool ZoomSelected { get; set; }
            public bool IsMaskOverlay { get; set; }
            public bool IsDimOverlay { get; set; }
            public bool IsNormalOverlay { get; set; }
            public bool SelectPrimitives { get; set; }
            public bool IsSyncRequired => false;
            public void ExecuteSync() { }
            public void SwitchToDialogView() { }
            public void ValidateDocument() { }
            public bool ShowDefaultRuleValues { get; set; }
            /// <summary>
            /// Each read builds a new "Routing" group, but its children are always the same Width
            /// and Clearance objects.
            /// </summary>
            public IColumnGroupRuleEntity[] Columns => new IColumnGroupRuleEntity[] { new Group { ColumnName = "Routing", ChildrenColumns = new IColumnRuleEntity[] { Width, Clearance } } };
            public IGroupValidationEntity[] ValidationConclusion => null;
            public void BeginUpdateColumns() { }
            public void EndUpdateColumns() { }
        }

        private static ICmDataObjectFactory Factory()
        {
            var builder = new ContainerBuilder();
            var container = new Container();
            // The configurator receives the container before it is built, so anything it resolves
            // comes from this object. Registering the instance as IDependencyContainer lets the
            // factory reach the built container afterwards.
            new PluginDependencyContainerConfigurator().Configure(container, builder);
            builder.RegisterInstance(container).As<IDependencyContainer>();
            // Built must be set before the factory is resolved; otherwise Resolve would return
            // this object cast to ICmDataObjectFactory.
            container.Built = builder.Build();
            return container.Resolve<ICmDataObjectFactory>();
        }

        [Fact]
        public void A_design_gets_its_data_object_whose_column_groups_show_and_hide_their_rules()
        {
            var design = new Design();
            var dataObject = (DesignDataObject)Factory().CreateDataObjectFromExternalObject(design);

            var group = dataObject.Columns.First();
            // The data object lists its columns flat, the group first and then its rules: Routing,
            // Width, Clearance.
            Assert.Equal(new[] { "Routing", "Width", "Clearance" }, dataObject.Columns.Select(c => c.Name));
            // Hiding the group hides every rule. Showing one rule (Columns[1], which is Width)
            // makes the group visible again.
            group.IsVisible = false;
            Assert.False(design.Width.IsVisible || design.Clearance.IsVisible);
            dataObject.Columns[1].IsVisible = true;
            Assert.True(group.IsVisible);

            // Choosing the Dim kind sets the design's IsDimOverlay.
            dataObject.DeselectOverlayKind = DeselectOverlayKind.Dim;
            Assert.True(design.IsDimOverlay);
        }

        [Fact]
        public void Entities_of_kinds_without_a_data_object_get_none()
        {
            // A plain object is not an entity the factory knows, so it gets null rather than an
            // exception.
            Assert.Null(Factory().CreateDataObjectFromExternalObject(new object()));
        }
    }
}
