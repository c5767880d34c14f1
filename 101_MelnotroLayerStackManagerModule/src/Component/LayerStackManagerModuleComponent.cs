using System;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Components;
using Melnotro.LayerStackManager.Module.Component.Configuration;
using Melnotro.LayerStackManager.UI.Parts;

namespace Melnotro.LayerStackManager.Module.Component;

/// <summary>
/// The layer stack module's own component: its container holds what the module registers for the
/// host (Config), the components of the module's folder are loaded into it, and it hands out the
/// layer stack manager and the optional 3D visualizer.
/// </summary>
public class LayerStackManagerModuleComponent : UIComponentBase<IComponent>, ILayerStackManagerModuleComponent
{
    private readonly Lazy<ILayerStackManagerComponent> lsmComponent;
    private readonly Lazy<IThreeDVisualizationComponent> threeDVisualizationComponent;

    public LayerStackManagerModuleComponent(LayerStackManagerDxpModule dxpModule)
        : base(null, null, new IComponent[0])
    {
        DxpModule = dxpModule;
        // The lazies defer the loader lookups until first use, so they cannot run before the
        // container is set up by InitializeComponent.
        lsmComponent = new Lazy<ILayerStackManagerComponent>(GetLsmComponent);
        threeDVisualizationComponent = new Lazy<IThreeDVisualizationComponent>(() =>
            ComponentContainer.Resolve<IComponentLoader>().GetComponent<IThreeDVisualizationComponent>(ComponentReferences.LsmVisualizationUIComponent.Id));
        InitializeComponent();
    }

    protected override void InitializeComponent()
    {
        base.InitializeComponent();
        ComponentContainer.Resolve<IComponentLoader>().RestoreDefaultComponentSet();
        ComponentContainer.Configure(config =>
        {
            // The document editors' view models resolve the module component from their container.
            config.RegisterInstance(this, LifetimePolicy.ExternallyControlled);
            config.RegisterInstance(LsmComponent, LifetimePolicy.ExternallyControlled);
        });
    }

    public LayerStackManagerDxpModule DxpModule { get; }

    ILayerStackManagerDxpModule ILayerStackManagerModuleComponent.DxpModule => DxpModule;

    internal new IDIContainer ComponentContainer => base.ComponentContainer;

    protected override IDIContainer CreateStandaloneContainer() => Config.CreateModuleContainer(DxpModule);

    protected override void SetupComponentContainer() => Config.SetupComponentContainer(this, ComponentContainer);

    protected override void SetupComponentResources()
    {
        base.SetupComponentResources();
        AddComponentResource(new Uri("pack://application:,,,/Melnotro.Infrastructure.Wpf.Generic;component/Resources/Resources.xaml"));
    }

    internal ILayerStackManagerComponent LsmComponent => lsmComponent.Value;

    /// <summary>
    /// The 3D visualizer, when its component is installed beside the module; null otherwise.
    /// </summary>
    internal IThreeDVisualizationComponent ThreeDVisualizationComponent => threeDVisualizationComponent.Value;

    private ILayerStackManagerComponent GetLsmComponent()
    {
        var component = ComponentContainer.Resolve<IComponentLoader>().GetComponent<ILayerStackManagerComponent>(ComponentReferences.LsmComponent.Id);
        // A missing required component is fatal: the module does not run without it.
        if (component == null)
        {
            throw new Exception($"Required component '{ComponentReferences.LsmComponent}' is not installed or not available");
        }

        return component;
    }
}
