/*
 * Replaces the designer's instance builder for ImageSource values, at design time only, with a
 * subclass generated at runtime. The subclass first tries to load the value's URI as an SVG image
 * and otherwise falls back to the stock builder. The static constructor detects a design tool and
 * hooks artboard size changes. RegisterDesignTimeTypeConverter and OnWpfArtboardSizeChanged each
 * try to reach the designer's platform object and hand it to Patch, which swaps builders once,
 * guarded by the shared dtConverterPatched flag. The nested interfaces expose internal designer
 * members through Wrap, and exceptions are swallowed throughout, so any failure leaves the
 * designer's default behaviour in place.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpf.Core.ReflectionExtensions;
using DevExpress.Xpf.Core.ReflectionExtensions.Attributes;
using DevExpress.Xpf.Core.ReflectionExtensions.Internal;
using DevExpress.Xpf.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Data.Internal;
using System.Windows;
using System.Windows.Media;
 
namespace DevExpress.Xpf.Core.Internal {
    public partial class DesignTimeSvgImageSourceConverterHelper {
        /// <summary>
        /// Computed once in the static constructor. It stays false if detection throws, in which
        /// case RegisterDesignTimeTypeConverter returns at once and no artboard handler is
        /// registered.
        /// </summary>
        static readonly bool isInDesignTool;
        /// <summary>
        /// Becomes true once the factory holds the generated builder, so later Patch calls return
        /// immediately. Outside a design tool it is set on the first registration call, so repeated
        /// calls short-circuit.
        /// </summary>
        static bool dtConverterPatched;
        static readonly HashSet<object> platforms;
 
        /// <summary>
        /// Caches the single instance of the generated builder type, and CreateCustomBuilder emits
        /// that type only while this is still null.
        /// </summary>
        static object bitmapsourcebuilder;
        /// <summary>
        /// Assigned in CreateCustomBuilder; until then Instantiate hits a null reference inside its
        /// try block and returns false.
        /// </summary>
        static IDocumentNodeHelperStaticWrapper DocumentNodeHelperStaticWrapper;
        static DesignTimeSvgImageSourceConverterHelper() {
            dtConverterPatched = false;
            platforms = new HashSet<object>();
            bitmapsourcebuilder = null;
            try {
                // A throwaway FrameworkElement is enough to ask the extension whether design mode
                // is active.
                isInDesignTool = new FrameworkElement().IsInDesignTool();
                if(!isInDesignTool) return;
 
                // Matches the designer assembly by exact simple name, ignoring case; if it is not
                // loaded yet, no handler is registered.
                var designerViewAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name.Equals("Microsoft.VisualStudio.DesignTools.Designer", StringComparison.InvariantCultureIgnoreCase));
                if(designerViewAssembly == null) return;
 
                var artboardType = SafeTypeResolver.GetKnownType(designerViewAssembly, "Microsoft.VisualStudio.DesignTools.Designer.Views.Artboard");
                // Registered on the artboard type rather than on an instance, so the handler fires
                // for every artboard, including ones created later, and gives Patch another chance
                // when registration could not reach the platform.
                if(artboardType != null)
                    GlobalEventManagerHelper.RegisterPriorityClassHandler(artboardType, FrameworkElement.SizeChangedEvent, new SizeChangedEventHandler(OnWpfArtboardSizeChanged), true);
            } catch {}
        }
        /// <summary>
        /// Reaches the platform through a chain: the static WpfResourceHost.Instance, its private
        /// appResourcesExplicit dictionary, the dependency-property key named
        /// InstantiatedElementViewNode, the weakly held view node, and that node's instance
        /// manager. Any missing link leaves platform null, so Patch does nothing and the artboard
        /// handler can try later.
        /// </summary>
        public static void RegisterDesignTimeTypeConverter() {
            if(dtConverterPatched || !isInDesignTool) {
                dtConverterPatched = true;
                return;
            }
            try {
                // This lookup matches any assembly whose full name contains WpfDesigner, unlike
                // the exact-name match in the static constructor.
                var designerViewAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.FullName.Contains("WpfDesigner"));
                if(designerViewAssembly == null) return;
 
                var interfaceType = SafeTypeResolver.GetKnownType(designerViewAssembly, "Microsoft.VisualStudio.DesignTools.WpfDesigner.Views.WpfSceneView+WpfResourceHost");
                if(interfaceType == null) return;
 
                var prop = interfaceType.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public);
                var wrapperInstance = prop.GetValue(null);
                var appResources = wrapperInstance.Wrap<IWpfResourceHostWrapper>().appResourcesExplicit;
 
                IWpfPlatformWrapper platform = null;
                if(appResources != null) {
                    // The resource dictionary is keyed by DependencyProperty objects here; the
                    // first one named InstantiatedElementViewNode is taken.
                    var prop2 = appResources.Keys.OfType<DependencyProperty>().FirstOrDefault(x => x.Name == "InstantiatedElementViewNode");
                    if(prop2 != null) {
                        var instantiatedElementViewNodeWeakReference = appResources[prop2] as WeakReference;
                        if(instantiatedElementViewNodeWeakReference != null) {
                            var viewNodeInstance = instantiatedElementViewNodeWeakReference.Target;
                            var viewNode = viewNodeInstance.Wrap<IViewNodeWrapper>();
                            if(viewNode != null)
                                platform = viewNode.InstanceManager.Platform;
                        }
                    }
                }
                Patch(platform);
            } catch {
            }
        }
        /// <summary>
        /// Takes the stock ImageSource builder out of the platform's factory and registers the
        /// generated subclass in its place. The flag is set last, so an exception before
        /// registration leaves it false and a later call retries.
        /// </summary>
        static void Patch(IWpfPlatformWrapper platform) {
            if(dtConverterPatched || platform == null) return;
            try {
                var factory = platform.InstanceBuilderFactory;
                var builder = factory.GetBuilder(typeof(ImageSource));
                factory.Unregister(builder);
 
                // Source is the wrapped designer object; its runtime type becomes the base class,
                // so the replacement inherits all behaviour it does not override.
                builder = CreateCustomBuilder((builder as IReflectionHelperInterfaceWrapper).Source.GetType());
                factory.Register(builder);
 
                dtConverterPatched = true;
            } catch {
 
            }
        }
        /// <summary>
        /// Runs on every artboard size change. It finds the scene view among the targets of the
        /// artboard's private ZoomChanged delegate and the platform through the editable content
        /// object, then calls Patch. Next it rebuilds every existing ImageSource node by
        /// re-applying the property on its parent's builder. Patch is a no-op after the first
        /// success, but the refresh repeats each time.
        /// </summary>
        static void OnWpfArtboardSizeChanged(object sender, SizeChangedEventArgs e) {
            try {
                var artboard = sender.Wrap<IArtboardWrapper>();
                var view = artboard.ZoomChanged.GetInvocationList().Select(x => x.Target.Wrap<IWpfSceneViewWrapper>()).FirstOrDefault(x => x != null);
 
                IWpfPlatformWrapper platform = artboard?.EditableContentObject?.Platform;
                Patch(platform);
                if(view != null && platform != null) {
                    // Starting from the root, Flatten expands each node into its Children plus the
                    // values of its private property dictionary, so property-value nodes such as
                    // an image's source are reached too.
                    var nodes = view.LocalInstanceManager.Root.Yield().Flatten(x => x.Children.OfType<object>().Concat(x.Properties.items.Values.OfType<object>()).Select(c => c.Wrap<IViewNodeWrapper>()));
                    // Nodes whose type does not wrap as a runtime platform type give a null
                    // RuntimeType, and IsAssignableFrom(null) returns false, so they are skipped.
                    var refresh = nodes.Where(x => typeof(ImageSource).IsAssignableFrom(x.Type.Wrap<IRuntimePlatformTypeWrapper>()?.RuntimeType));
                    // ToArray collects all matches first, so the lazy traversal is not enumerated
                    // while updates run.
                    foreach(var node in refresh.ToArray()) {
                        var newBuilder = platform.InstanceBuilderFactory.GetBuilder(node.Parent.Type);
                        IILocalInstanceBuilderContextWrapper context = node.Parent.InstanceManager.LocalInstanceBuilderContext;
                        IIExceptionDictionaryWrapper ExceptionDictionary = context.LocalInstanceManager.ExceptionDictionary;
                        // Any exception the instance manager recorded for this node, keyed by the
                        // unwrapped node object, is removed before the property is re-applied.
                        if(ExceptionDictionary.Contains(((IReflectionHelperInterfaceWrapper)node).Source))
                            ExceptionDictionary.Remove(((IReflectionHelperInterfaceWrapper)node).Source);
                        // Re-applies the value through the builder the factory now returns for the
                        // parent's type, using the node's site property and document node.
                        newBuilder.UpdateProperty(node.Parent.InstanceManager.LocalInstanceBuilderContext, node.Parent, node.SitePropertyKey, node.DocumentNode);
                    }
                }
            } catch {}
        }
 
 
        /// <summary>
        /// Defines a public type SvgImageSourceInstanceBuilder in a dynamic module, derived from
        /// the stock builder type, that overrides Instantiate and UpdateInstance. It builds and
        /// caches one instance on the first call; every call returns a new wrapper over that cached
        /// instance. The same first call also resolves the DocumentNodeHelper static wrapper that
        /// Instantiate depends on.
        /// </summary>
        static IIInstanceBuilderWrapper CreateCustomBuilder(Type bitmapSourceBuilderType) {
            if(bitmapsourcebuilder == null) {
                var designerView = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.FullName.Contains("Microsoft.VisualStudio.DesignTools.Markup"));
                DocumentNodeHelperStaticWrapper = SafeTypeResolver.GetKnownType(designerView, "Microsoft.VisualStudio.DesignTools.Markup.DocumentModel.DocumentNodeHelper").Wrap<IDocumentNodeHelperStaticWrapper>();
                ModuleBuilder moduleBuilder = typeof(object).GetModuleBuilder();
                TypeBuilder newType = moduleBuilder.DefineType("SvgImageSourceInstanceBuilder", TypeAttributes.Public, bitmapSourceBuilderType);
 
                MethodInfo mInstt = bitmapSourceBuilderType.GetMethod("Instantiate");
                // FamANDAssem (2) combined with Family (4) gives 6, which is FamORAssem, so the
                // override is protected internal. The parameter types are copied from the base
                // Instantiate.
                MethodBuilder mbInstt = newType.DefineMethod("Instantiate", System.Reflection.MethodAttributes.FamANDAssem | System.Reflection.MethodAttributes.Family | System.Reflection.MethodAttributes.Virtual, CallingConventions.Standard, typeof(bool), mInstt.GetParameters().Select(x => x.ParameterType).ToArray());
                ILGenerator gen = mbInstt.GetILGenerator();
                System.Reflection.Emit.Label continuation = gen.DefineLabel();
                // The emitted body calls the static Instantiate(context, viewNode) defined below;
                // both arguments are passed as object, matching its signature.
                gen.Emit(OpCodes.Ldarg, (short)1); // context
                gen.Emit(OpCodes.Castclass, typeof(object));
                gen.Emit(OpCodes.Ldarg, (short)2); // viewNode
                gen.Emit(OpCodes.Castclass, typeof(object));
                gen.Emit(OpCodes.Call, new Func<object, object, bool>(Instantiate).Method);
                // Dup keeps a copy of the bool. If it is true, control branches straight to Ret
                // and returns it; otherwise the copy is popped and the base builder's result is
                // returned instead.
                gen.Emit(OpCodes.Dup); // int32 return value from call
                gen.Emit(OpCodes.Brtrue_S, continuation); // branch if != 0
                {
                    gen.Emit(OpCodes.Pop); // int32 return value from call
                    gen.Emit(OpCodes.Ldarg_0);
                    gen.Emit(OpCodes.Ldarg_1);
                    gen.Emit(OpCodes.Ldarg_2);
                    // Call rather than Callvirt invokes the base implementation non-virtually; a
                    // virtual call would dispatch back into this override.
                    gen.Emit(OpCodes.Call, mInstt);
                }
                gen.MarkLabel(continuation);
                gen.Emit(OpCodes.Ret);
                newType.DefineMethodOverride(mbInstt, mInstt);
 
                // The UpdateInstance override runs the SVG attempt and discards its result, then
                // always calls the base UpdateInstance with this, context and viewNode.
                MethodInfo mMethod = bitmapSourceBuilderType.GetMethod("UpdateInstance", BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                mbInstt = newType.DefineMethod("UpdateInstance", System.Reflection.MethodAttributes.FamANDAssem | System.Reflection.MethodAttributes.Family | System.Reflection.MethodAttributes.Virtual, CallingConventions.Standard, typeof(void), mMethod.GetParameters().Select(x => x.ParameterType).ToArray());
                gen = mbInstt.GetILGenerator();
                gen.Emit(OpCodes.Ldarg, (short)1); // context
                gen.Emit(OpCodes.Castclass, typeof(object));
                gen.Emit(OpCodes.Ldarg, (short)2); // viewNode
                gen.Emit(OpCodes.Castclass, typeof(object));
                gen.Emit(OpCodes.Call, new Func<object, object, bool>(Instantiate).Method);
                gen.Emit(OpCodes.Pop);
                gen.Emit(OpCodes.Ldarg_0);
                gen.Emit(OpCodes.Ldarg_1);
                gen.Emit(OpCodes.Ldarg_2);
                gen.Emit(OpCodes.Call, mMethod);
                gen.Emit(OpCodes.Ret);
                newType.DefineMethodOverride(mbInstt, mMethod);
                // No constructor is defined, so the baked type gets a default one that calls the
                // base parameterless constructor, which Activator uses.
                bitmapsourcebuilder = Activator.CreateInstance(newType.CreateType());
            }
            return bitmapsourcebuilder.Wrap<IIInstanceBuilderWrapper>();
        }
        /// <summary>
        /// Reads the URI held by the node's document node, maps it to a design-time URI through the
        /// document context, and asks SvgImageSourceConverter for an image. On success the image
        /// becomes the node's Instance and the method returns true. A null URI, a null image or any
        /// exception gives false, which makes the emitted Instantiate fall back to the base
        /// builder. Parameters are typed object so the emitted IL can pass designer objects
        /// unchanged.
        /// </summary>
        public static bool Instantiate(object context, object viewNode) {
            try {
                var node = viewNode.Wrap<IViewNodeWrapper>();
                IDocumentNodeWrapper valueNode = node.DocumentNode;
                Uri uri = DocumentNodeHelperStaticWrapper.GetUriValue(valueNode);
                if(uri != null) {
                    Uri resolvedUri = valueNode.Context.MakeDesignTimeUri(uri);
                    ImageSource image = SvgImageSourceConverter.GetSvgImageSource(null, resolvedUri);
                    if(image != null) {
                        node.Instance = image;
                        return true;
                    }
                }
            } catch {
            }
            return false;
        }
        /// <summary>
        /// FieldAccessor reads the backing delegate of ZoomChanged, which is how
        /// OnWpfArtboardSizeChanged enumerates its subscribers.
        /// </summary>
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.Views.Artboard")]
        public interface IArtboardWrapper {
            [FieldAccessor]
            [BindingFlags(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)]
            EventHandler ZoomChanged { get; }
            IIViewObjectWrapper EditableContentObject { get; }
        }
        /// <summary>
        /// OnWpfArtboardSizeChanged reads LocalInstanceManager from this wrapper to reach the root
        /// view node.
        /// </summary>
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.XamlDesigner.Views.XamlSceneView")]
        public interface IWpfSceneViewWrapper {
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            bool ProcessPostponedUpdate(bool onlyIfActive);
            bool ErrorsInvalidated { get; set; }
 
            IWpfLocalInstanceManagerWrapper LocalInstanceManager { get; }
 
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            void UpdateInternal(bool updateInstances, bool updateReferences);
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Markup.DocumentModel.DocumentContext")]
        public interface IDocumentContextWrapper {
            Uri MakeDesignTimeUri(Uri uri);
        }
        /// <summary>
        /// Has no AssignableFrom; it wraps the resolved DocumentNodeHelper Type and exposes its
        /// public static methods.
        /// </summary>
        [Wrapper]
        [BindingFlags(BindingFlags.Public | BindingFlags.Static)]
        public interface IDocumentNodeHelperStaticWrapper {
 
            Uri GetUriValue(IDocumentNodeWrapper valueNode);
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Markup.DocumentModel.DocumentNode")]
        public interface IDocumentNodeWrapper {
            IDocumentContextWrapper Context { get; }
        }
        /// <summary>
        /// Keyed by raw view-node objects, so callers pass the wrapper's Source rather than the
        /// wrapper itself.
        /// </summary>
        [Wrapper]
        public interface IIExceptionDictionaryWrapper {
            bool Contains(object viewNode);
            void Remove(object viewNode);
        }
        /// <summary>
        /// Patch uses GetBuilder, Unregister and Register on this wrapper to swap the ImageSource
        /// builder.
        /// </summary>
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.IInstanceBuilderFactory")]
        public interface IIInstanceBuilderFactoryWrapper {
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.IInstanceBuilderFactory")]
            IIInstanceBuilderWrapper GetBuilder(Type type);
 
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.IInstanceBuilderFactory")]
            IIInstanceBuilderWrapper GetBuilder(IITypeWrapper type);
 
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.IInstanceBuilderFactory")]
            void Register(IIInstanceBuilderWrapper value);
 
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.IInstanceBuilderFactory")]
            void Unregister(IIInstanceBuilderWrapper value);
        }
        [Wrapper]
        public interface IIInstanceBuilderWrapper {
            IDocumentNodeWrapper GetPropertyValue(IILocalInstanceBuilderContextWrapper context, IViewNodeWrapper invalidProperty, IIPropertyWrapper invalidPropertySitePropertyKey);
            void UpdateProperty(IILocalInstanceBuilderContextWrapper context, IViewNodeWrapper viewNode, IIPropertyWrapper propertyKey, IDocumentNodeWrapper valueNode);
        }
        [Wrapper]
        public interface IILocalInstanceBuilderContextWrapper {
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.ILocalInstanceBuilderContext")]
            ILocalInstanceManagerWrapper LocalInstanceManager { get; }
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.Views.ViewObjects.IViewObject")]
        public interface IIViewObjectWrapper {
            [InterfaceMember("Microsoft.VisualStudio.DesignTools.Designer.Views.ViewObjects.IViewObject")]
            IWpfPlatformWrapper Platform { get; }
        }
        [Wrapper]
        public interface IInstanceStateWrapper {
            bool IsPropertyInvalid { get; }
        }
        [Wrapper]
        public interface ILocalInstanceManagerWrapper {
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            IIExceptionDictionaryWrapper ExceptionDictionary { get; }
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.Metadata.RuntimePlatformType")]
        public interface IRuntimePlatformTypeWrapper : IITypeWrapper {
            Type RuntimeType { get; }
        }
        /// <summary>
        /// Exposes the private items dictionary; its values are the property view nodes walked
        /// during the refresh.
        /// </summary>
        [Wrapper]
        public interface IViewNodePropertyDictionaryWrapper {
            [FieldAccessor]
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            IDictionary items { get; }
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.ViewNode")]
        public interface IViewNodeWrapper {
            IWpfLocalInstanceManagerWrapper InstanceManager { get; }
            IDocumentNodeWrapper DocumentNode { get; }
 
            IITypeWrapper Type { get; set; }
            object Instance { get; set; }
            IIPropertyWrapper SitePropertyKey { get; }
 
            IViewNodeWrapper Parent { get; }
            IEnumerable Children { get; }
            IViewNodePropertyDictionaryWrapper Properties { get; }
            bool IsProperty { get; }
            IInstanceStateWrapper InstanceState { get; set; }
        }
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.InstanceBuilders.LocalInstanceManager")]
        public interface IWpfLocalInstanceManagerWrapper : ILocalInstanceManagerWrapper {
            IWpfPlatformWrapper Platform { get; }
            IViewNodeWrapper Root { get; }
 
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            void UpdateInstance(IViewNodeWrapper viewNode);
            IILocalInstanceBuilderContextWrapper LocalInstanceBuilderContext { get; }
        }
        /// <summary>
        /// InstanceBuilderFactory is the registry that Patch modifies.
        /// </summary>
        [Wrapper]
        [AssignableFrom("Microsoft.VisualStudio.DesignTools.Designer.PlatformBase")]
        public interface IWpfPlatformWrapper {
            IIInstanceBuilderFactoryWrapper InstanceBuilderFactory { get; }
        }
        /// <summary>
        /// Exposes the private appResourcesExplicit field as a ResourceDictionary, whose keys
        /// RegisterDesignTimeTypeConverter searches.
        /// </summary>
        [Wrapper]
        public interface IWpfResourceHostWrapper {
            [FieldAccessor]
            [BindingFlags(BindingFlags.NonPublic | BindingFlags.Instance)]
            ResourceDictionary appResourcesExplicit { get; }
        }
    }
}
