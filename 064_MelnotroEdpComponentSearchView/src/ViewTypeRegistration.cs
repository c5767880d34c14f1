/*
 * Registers the component-search view layer with an IContainerBuilder. The SDK executor and dialog
 * service are registered per resolve. Drag-and-drop managers, converters and the top-level view
 * models are singletons. Search-context view models, the event manager and the detail aspects get
 * one object per lifetime scope. The panel mode decides which ISearchSourcesProvider
 * implementation is registered. The UI dispatcher is captured from the thread that runs the
 * registration.
 */
using System.Windows.Threading;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.View.Converters;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Interfaces;
using Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop;
using Melnotro.Edp.Search.Common.View.Converters;
using Melnotro.Edp.Search.Common.View.Services;

using ManufacturerPartsAspect = Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.ManufacturerPartsAspect;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Benchmark;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.ComponentSearch.View
{
    public sealed class ViewTypeRegistration
    {
        /// <summary>
        /// A null mode, as passed by the parameterless ViewContainer constructor, takes the default
        /// branch below.
        /// </summary>
        public void Register(IContainerBuilder builder, ComponentsPanelMode? mode)
        {
            // Register with two type arguments adds no sharing, so every resolve of these services
            // gets a new object.
            builder.Register<SdkRequestExecutor, ISdkRequestExecutor>();
            builder.Register<DialogService, IDialogService>();
            builder.RegisterSingeltone<ComponentSearchTextToIconConverter, ITextToIconConverter>();
            builder.RegisterSingeltone<ComponentDragAndDropManager>();
            builder.RegisterSingeltone<GenericComponentDragAndDropManager>();
            
            builder.RegisterSingeltone<ComponentSearchViewModel>();
            builder.RegisterSingeltone<ComponentTypesSettingsViewModel>();
            builder.RegisterSingeltone<CategoryViewModelFactory>();
            
            builder.RegisterSingeltone<BenchmarkLogger, IBenchmarkLogger>();

            // Objects resolved within one lifetime scope share this event manager; a different
            // scope gets its own.
            builder.RegisterInstancePerLifetimeScope<EventManager, IEventManager>();
            
            // A single config object is registered as an instance, so every scope receives this
            // same object.
            var filterGroupFactoryConfig = new FilterGroupViewModelFactoryConfig
            {
                LimitRangeExtremums = false
            };
            builder.RegisterInstance(filterGroupFactoryConfig);
            builder.RegisterInstancePerLifetimeScope<FilterGroupViewModelFactory>();
            builder.RegisterInstancePerLifetimeScope<CategoryContextViewModel>();
            builder.RegisterInstancePerLifetimeScope<BreadcrumpsCommandsExecutor>();
            builder.RegisterInstancePerLifetimeScope<SearchContextViewModel>();
            builder.RegisterInstancePerLifetimeScope<ColumnManager>();
            builder.RegisterInstancePerLifetimeScope<SearchResultViewModel>();
            builder.RegisterInstancePerLifetimeScope<ComponentDetailsViewModel>();
            builder.RegisterInstancePerLifetimeScope<SelectedComponentsManager, ISelectedComponentsProvider>();
            
            
            // Ten aspects are registered under IAspect. In Autofac, resolving IEnumerable<IAspect>
            // yields all of them in registration order, while resolving a single IAspect yields
            // the last one registered. Adding or reordering lines here changes both results.
            builder.RegisterInstancePerLifetimeScope<BriefAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<ModelPreviewsAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<ParametersAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<FootprintsPreviewAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<SymbolPreviewAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<ReferencesAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<ManufacturerPartsAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<WhereUsedAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<SimulationSymbolPreviewsAspect, IAspect>();
            builder.RegisterInstancePerLifetimeScope<SimulationModelPreviewsAspect, IAspect>(); 
            builder.RegisterInstancePerLifetimeScope<SharedAppearanceViewModel>();
            builder.RegisterInstancePerLifetimeScope<ModeSelectionViewModel>();
           
            builder.RegisterSingeltone<CategoriesPanelViewModel>();

            // Comparing a nullable enum with a value is false for null, so only an explicit
            // ServerModelsSearch mode selects the models provider.
            if (mode == ComponentsPanelMode.ServerModelsSearch)
            {
                builder.RegisterSingeltone<ModelsSearchSourcesProvider, ISearchSourcesProvider>();
            }
            else
            {
                builder.RegisterSingeltone<SearchSourcesProvider, ISearchSourcesProvider>();
            }

            builder.RegisterSingeltone<SearchSourcesViewModel>();
            // Dispatcher.CurrentDispatcher belongs to whichever thread first reads
            // ViewContainer.Builder.Value. That first access must therefore happen on the UI
            // thread, or the dispatcher will be tied to another thread.
            builder.RegisterInstance<IUiDispatcher>(new UiDispatcher(Dispatcher.CurrentDispatcher));
        }
    }
}
