/*
 * Builds the MBA plug-in's data object factory as the host would and checks it on a mate. The data
 * object writes edits to the mate and raises one PropertyChanged per edit, and anything that is
 * not an MBA mate gets null. Host answers the configurator's resolves with itself; AutofacHost
 * forwards to the built container and becomes the factory's dependency container.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autofac;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.MBA;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts;
using RT_MBA.DataModel;
using RT_MBA.Types;
using Xunit;

namespace Melnotro.Tests.MbaDataModel
{
    public class MbaDataObjectFactoryTests
    {
        /// <summary>
        /// Resolve always returns this object cast to the requested type, and ResolveAll returns
        /// nothing; a type the class does not implement gives an InvalidCastException.
        /// </summary>
        private class Host : IDependencyContainer, IDataObjectHelper, IUiService, IViewRepresentationService
        {
            public T Resolve<T>() => (T)(object)this;
            public IEnumerable<T> ResolveAll<T>() => Enumerable.Empty<T>();
            public void UpdateSelectionView(object document) { }
        }

        private class Mate : IMBA_Mate
        {
            /// <summary>
            /// Kind is public so a test can present the same object as another kind; it defaults to
            /// a mate.
            /// </summary>
            public TMBAObjectKind Kind = TMBAObjectKind.okMate;
            /// <summary>
            /// Only XOffset is stored; every other setter drops its value, and the getters return
            /// fixed values.
            /// </summary>
            public int XOffset;
            public TMBAObjectKind GetObjectKind() => Kind;
            public IMBA_DocumentDataModel GetDocument() => null;
            public IMBA_ParameterList GetParameters() => null;
            public int GetMateID() => 3;
            public void SetMateID(int value) { }
            public string GetObject1Name() => "A";
            public void SetObject1Name(string value) { }
            public string GetObject2Name() => "B";
            public void SetObject2Name(string value) { }
            public TMBAMateType GetMateType() => TMBAMateType.mtAuto;
            public void SetMateType(TMBAMateType value) { }
            public int GetXOffset() => XOffset;
            public void SetXOffset(int value) => XOffset = value;
            public int GetYOffset() => 0;
            public void SetYOffset(int value) { }
            public int GetZOffset() => 0;
            public void SetZOffset(int value) { }
            public TMBAMateOrientation GetMateOrientation() => default;
            public void SetMateOrientation(TMBAMateOrientation value) { }
            public double GetRotation() => 0;
            public void SetRotation(double value) { }
        }

        private class AutofacHost : IDependencyContainer
        {
            /// <summary>
            /// Container is assigned only after Build, because the container that holds this object
            /// must exist first; calling Resolve before then throws a NullReferenceException.
            /// </summary>
            public Autofac.IContainer Container;
            public T Resolve<T>() => Container.Resolve<T>();
            public IEnumerable<T> ResolveAll<T>() => Container.Resolve<IEnumerable<T>>();
        }

        // The plug-in's container as the host builds it: the configurator's registrations and the
        // plug-in container itself as the factory's dependency container.
        private static IMbaDataObjectFactory Factory()
        {
            var builder = new ContainerBuilder();
            // Host is handed only to the configurator; the factory's own dependency container is
            // pluginContainer.
            new PluginDependencyContainerConfigurator().Configure(new Host(), builder);
            var pluginContainer = new AutofacHost();
            builder.RegisterInstance(pluginContainer).As<IDependencyContainer>();
            // The order matters: Build, then the Container assignment, then the resolve on the
            // next line.
            pluginContainer.Container = builder.Build();
            return pluginContainer.Resolve<IMbaDataObjectFactory>();
        }

        [Fact]
        public void A_mate_gets_its_data_object_which_edits_it_and_notifies()
        {
            var mate = new Mate();
            var dataObject = (MbaMateDataObject)Factory().CreateDataObjectFromExternalObject(mate);
            var changed = new List<string>();
            ((INotifyPropertyChanged)dataObject).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // A single edit checks that the value reaches the mate and raises exactly one
            // notification, named XOffset.
            dataObject.XOffset = 25;

            Assert.Equal(25, mate.XOffset);
            Assert.Equal(new[] { "XOffset" }, changed);
            // The names and ID come from the mate's getters, which are fixed at A, B and 3.
            Assert.Equal(("A", "B", 3), (dataObject.Object1Name, dataObject.Object2Name, dataObject.MateID));
        }

        [Fact]
        public void Objects_of_other_kinds_and_other_inputs_get_none()
        {
            var factory = Factory();
            // The kind check fails for okPin, even on a mate object, so it gets null.
            Assert.Null(factory.CreateDataObjectFromExternalObject(new Mate { Kind = TMBAObjectKind.okPin }));
            // A string is not an MBA object at all.
            Assert.Null(factory.CreateDataObjectFromExternalObject("not an MBA object"));
            // Even a real mate gets null through the external process path.
            Assert.Null(factory.CreateDataObjectFromExternalProcess(new Mate()));
        }
    }
}
