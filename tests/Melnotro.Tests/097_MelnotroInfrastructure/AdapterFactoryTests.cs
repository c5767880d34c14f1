/*
 * Checks that an AdapterFactory, fed by a resolver holding the Adapter-attributed classes of this
 * assembly, wraps source objects in adapters chosen by their source and target types. Each adapter
 * is its own target object and reaches back into the factory and the context it was made with.
 * That is how the list adapter exports each item on demand, carrying the same context along. The
 * tests expect null to export as null, the adapter with the nearest source type to win, and a pair
 * with no adapter to throw.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Melnotro.Infrastructure.Adapters;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class AdapterFactoryTests
    {
        public interface ISpan { string Name { get; } }
        public interface ISdkItem { string Describe(); }
        public interface ISdkSpan : ISdkItem { }
        public interface ISdkList { ISdkItem Get(int index); }

        public class Span : ISpan
        {
            public string Name { get; set; }
        }

        [Adapter(typeof(object), typeof(ISdkItem))]
        public class AnyAdapter : ExportAdapterBase<object, ISdkItem>, ISdkItem
        {
            public AnyAdapter(object source, IAdapterFactory factory, object context = null) : base(source, factory, context) { }
            /// <summary>
            /// Returning this makes the adapter itself the exported object, so callers reach
            /// Describe through the target interface.
            /// </summary>
            protected override ISdkItem TargetObjectImpl => this;
            public string Describe() => "object " + SourceObject;
        }

        [Adapter(typeof(ISpan), typeof(ISdkSpan))]
        public class SpanAdapter : ExportAdapterBase<ISpan, ISdkSpan>, ISdkSpan
        {
            public SpanAdapter(ISpan source, IAdapterFactory factory, object context = null) : base(source, factory, context) { }
            protected override ISdkSpan TargetObjectImpl => this;
            public string Describe() => "span " + SourceObject.Name + " in " + ResolutionContext;
        }

        [Adapter(typeof(IReadOnlyList<ISpan>), typeof(ISdkList))]
        public class ListAdapter : ExportAdapterBase<IReadOnlyList<ISpan>, ISdkList>, ISdkList
        {
            public ListAdapter(IReadOnlyList<ISpan> source, IAdapterFactory factory, object context = null) : base(source, factory, context) { }
            protected override ISdkList TargetObjectImpl => this;
            /// <summary>
            /// Each Get makes a fresh export through the factory and passes on the list's
            /// ResolutionContext, which is how "doc-1" reaches the span adapter in the first test.
            /// </summary>
            public ISdkItem Get(int index) => AdapterFactory.ExportObject<ISpan, ISdkItem>(SourceObject[index], ResolutionContext);
        }

        private class Resolver : DefaultAdapterResolver
        {
            /// <summary>
            /// RegisterAdapters scans the executing assembly, which is this test assembly, so the
            /// three nested adapter classes above are the whole adapter set.
            /// </summary>
            public Resolver() => RegisterAdapters(Assembly.GetExecutingAssembly());
        }

        [Fact]
        public void Exported_objects_hand_out_their_items_through_the_factory_in_their_context()
        {
            var factory = new AdapterFactory(new Resolver());
            var list = new List<ISpan> { new Span { Name = "via" } };

            var exported = factory.ExportObject<IReadOnlyList<ISpan>, ISdkList>(list, "doc-1");

            Assert.Equal("span via in doc-1", exported.Get(0).Describe());
            // A null source gives null even for a pair, ISpan to ISdkList, that no adapter maps.
            Assert.Null(factory.ExportObject<ISpan, ISdkList>(null));
        }

        [Fact]
        public void The_adapter_of_the_most_derived_source_type_wins_and_unknown_pairs_throw()
        {
            var factory = new AdapterFactory(new Resolver());

            // Both adapters can make an ISdkItem of a span; the span adapter's source type is the nearer one.
            Assert.Equal("span top in ", factory.ExportObject<object, ISdkItem>(new Span { Name = "top" }).Describe());
            // For an int only the object-source adapter fits, so AnyAdapter receives 7 boxed and
            // Describe yields "object 7".
            Assert.Equal("object 7", factory.ExportObject<int, ISdkItem>(7).Describe());
            // No registered adapter makes an ISdkList from an int, so the factory throws rather
            // than returning null.
            Assert.Throws<InvalidOperationException>(() => factory.ExportObject<int, ISdkList>(7));
        }
    }
}
