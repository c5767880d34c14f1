/*
 * Checks the clearance property provider of the constraint pages: which notification codes it
 * registers, when a notification refreshes the selection view, and how the clearance view model
 * edits a page through its data object. Host takes every role the provider and factory ask for and
 * records what they do. Documents and notifications are made by HostObject.Of, with each given
 * member answering through its mapped function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.CstrViews
{
    public class CstrPropertyProviderTests
    {
        private class Host : IDependencyContainer, IDataObjectHelper, IViewRepresentationService, INotificationCodeList, IInteractivePropertiesPanelView
        {
            public Autofac.IContainer Built;
            /// <summary>
            /// Holds the notification codes in the order they are registered.
            /// </summary>
            public List<int> Codes = new List<int>();
            /// <summary>
            /// Counts the UpdateSelectionView calls, which is the number of panel refreshes.
            /// </summary>
            public int Updates;
            /// <summary>
            /// The provider reads this as the panel's visibility; the panel starts visible.
            /// </summary>
            public bool Visible { get; set; } = true;
            /// <summary>
            /// Host resolves to itself until Built is set, and through the container after that.
            /// </summary>
            public T Resolve<T>() => Built == null ? (T)(object)this : Built.Resolve<T>();
            public IEnumerable<T> ResolveAll<T>() => Built == null ? Enumerable.Empty<T>() : Built.Resolve<IEnumerable<T>>();
            public void UpdateSelectionView(object document) => Updates++;
            public void AddNotificationCode(int code) => Codes.Add(code);
        }

        /// <summary>
        /// A clearance page entity that reports zero constraint sets; its settable properties only
        /// store their values.
        /// </summary>
        private class Page : IClearanceEntity
        {
            public ObjectType GetEntityType() => ObjectType.Clearance;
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
            public int GetConstraintSetCount() => 0;
            public IClearanceConstraintSetEntity GetConstraintSet(int index) => null;
            public void RemoveConstraintSet(IClearanceConstraintSetEntity sourceObject) { }
        }

        // The plug-in's configurator scans its assembly, whose WPF controls Mono cannot load, so the
        // tests make the provider and the view model as its container would.
        private static ICstrDataObjectFactory Factory(Host host)
        {
            // Built is set before the resolve, so every later Resolve call on the host goes to the
            // container.
            var builder = new ContainerBuilder();
            new InteractiveProperties.Providers.VM.DataModel.PluginDependencyContainerConfigurator().Configure(host, builder);
            builder.RegisterInstance(host).As<IDependencyContainer>();
            host.Built = builder.Build();
            return host.Built.Resolve<ICstrDataObjectFactory>();
        }

        /// <summary>
        /// Looks up the provider type by name in the view model's assembly and constructs it with
        /// the factory and the host as arguments; a wrong name yields a null type and an exception
        /// from Activator.
        /// </summary>
        private static IPropertyProvider Provider(Host host) => (IPropertyProvider)Activator.CreateInstance(
            typeof(ClearanceViewModel).Assembly.GetType("Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views.CstrPropertyProvider"),
            Factory(host), host);

        /// <summary>
        /// The notification also implements INotificationMessage, and its GetNotificationCode
        /// returns the given code.
        /// </summary>
        private static ITypedNotification Notification(int code) => HostObject.Of<ITypedNotification>(
            new Dictionary<string, Func<object[], object>> { ["GetNotificationCode"] = _ => code }, typeof(INotificationMessage));

        [Fact]
        public void The_provider_refreshes_the_panel_on_the_managers_notifications()
        {
            var host = new Host();
            var provider = Provider(host);
            // The lambda below reads this variable on every call, so assigning a new array later
            // changes what the document reports as selected.
            var selected = new IConstraintsManagerEntity[0];
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetSelectedEntities"] = _ => selected },
                typeof(IConstraintsManagerServerDocument));

            provider.RegisterNotification(host);
            // The codes are registered in the order 1, 0, 2, 3.
            Assert.Equal(new[] { 1, 0, 2, 3 }, host.Codes);
            Assert.True(provider.IsPrimitiveRecognized(new Page()));

            // With nothing selected, code 0 causes no refresh.
            provider.ProcessNotification(Notification(0), document, host);
            Assert.Equal(0, host.Updates);
            selected = new IConstraintsManagerEntity[] { new Page() };
            // With one page selected, codes 0 and 2 each refresh once. Code 3 arrives while the
            // panel is hidden and does not refresh, leaving 2.
            provider.ProcessNotification(Notification(0), document, host);
            provider.ProcessNotification(Notification(2), document, host);
            host.Visible = false;
            provider.ProcessNotification(Notification(3), document, host);
            Assert.Equal(2, host.Updates);
            // Reading the selection explicitly returns the one selected page.
            Assert.Single(provider.ReadSelectionFromDocumentExplicit(document, false));
        }

        [Fact]
        public void The_clearance_view_model_edits_the_page_through_its_data_object()
        {
            // The page starts as Imperial so the test can see that the view model's DisplayUnit
            // comes from the page.
            var page = new Page { UnitSystem = UnitSystem.Imperial };
            var viewModel = new ClearanceViewModel();

            // The view model sees the page only through the data object the factory makes for it.
            viewModel.DataObjects = new[] { (ClearanceDataObject)Factory(new Host()).CreateDataObjectFromExternalObject(page) };
            Assert.Equal(UnitSystem.Imperial, viewModel.DisplayUnit);
            // Both setters write through to the page: Metric into UnitSystem, and Dim into
            // IsDimOverlay.
            viewModel.DisplayUnit = UnitSystem.Metric;
            viewModel.DeselectOverlayKind = DeselectOverlayKind.Dim;
            Assert.Equal(UnitSystem.Metric, page.UnitSystem);
            Assert.True(page.IsDimOverlay);
        }
    }
}
