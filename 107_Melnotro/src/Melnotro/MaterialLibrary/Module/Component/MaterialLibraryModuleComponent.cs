/*
 * Module-level component that builds its containers through Config and restores the default
 * component set. It then loads the required material library component and registers it in its own
 * container so other components can resolve it.
 */
using System;
using CSharpPlugin;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.MaterialLibrary.Component;
using Melnotro.MaterialLibrary.Components;
using Melnotro.MaterialLibrary.Module.Component.Configuration;

namespace Melnotro.MaterialLibrary.Module.Component;

internal class MaterialLibraryModuleComponent : UIComponentBase<IComponent>
{
    public MaterialLibraryModuleComponent(MaterialLibraryDxpModule dxpModule)
        : base(null, null, new IComponent[0])
    {
        DxpModule = dxpModule;
        // The lazy must be assigned before InitializeComponent, because that method reads
        // MlComponent and so triggers the load.
        mlcomponent = new Lazy<IMaterialLibraryComponent>(GetMlComponent);
        InitializeComponent();
    }

    /// <summary>
    /// Restoring the default component set comes before touching MlComponent, so the loader can
    /// find the component; if loading fails, the exception escapes here and construction fails.
    /// </summary>
    protected override void InitializeComponent()
    {
        base.InitializeComponent();
        ComponentContainer.Resolve<IComponentLoader>().RestoreDefaultComponentSet();
        ComponentContainer.Configure(delegate(IContainerConfiguration config)
        {
            if (MlComponent != null)
            {
                config.RegisterInstance(MlComponent, LifetimePolicy.ExternallyControlled);
            }
        });
    }

    internal MaterialLibraryDxpModule DxpModule { get; }

    internal new IDIContainer ComponentContainer => base.ComponentContainer;

    protected override IDIContainer CreateStandaloneContainer()
    {
        return Config.CreateModuleContainer(DxpModule);
    }

    protected override void SetupComponentContainer()
    {
        Config.SetupComponentContainer(this, ComponentContainer);
    }

    protected override void SetupComponentResources()
    {
        base.SetupComponentResources();
        AddComponentResource(new Uri("pack://application:,,,/Melnotro.Infrastructure.Wpf.Generic;component/Resources/Resources.xaml"));
    }

    internal IMaterialLibraryComponent MlComponent => mlcomponent.Value;

    /// <summary>
    /// Throws when the loader has no component with the expected id; Lazy caches that exception, so
    /// later reads of MlComponent rethrow it.
    /// </summary>
    private IMaterialLibraryComponent GetMlComponent()
    {
        IMaterialLibraryComponent mlComponent = ComponentContainer.Resolve<IComponentLoader>().GetComponent<IMaterialLibraryComponent>(ComponentReferences.MlComponent.Id);
        if (mlComponent == null)
        {
            throw new Exception($"Required component '{ComponentReferences.MlComponent}' is not installed or not available");
        }

        return mlComponent;
    }

    private Lazy<IMaterialLibraryComponent> mlcomponent;
}
