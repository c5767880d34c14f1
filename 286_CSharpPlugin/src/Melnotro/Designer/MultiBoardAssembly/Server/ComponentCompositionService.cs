/*
 * Wraps a MEF CompositionContainer, itself supplied through an import, as an
 * IComponentCompositionService for resolving exports, registering instances and types, and
 * composing parts. Resolve calls go straight to the container, while ComposeParts and the
 * RegisterComponent overloads take a lock on the container object. Create hands out a
 * ComponentScope that holds a lazy export until disposing the scope releases it back to the
 * container. ComposeCustomParts lets every exported ICustomCompositionPart add its own parts
 * through this service.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Designer.MultiBoardAssembly.Server
{
  using System;
  using System.Diagnostics;
  using System.Linq;
  using System.Windows.Forms;

  using Implementation;

  using Contracts;
  using Melnotro.Designer.Mechatronic.Contracts.Composition;

  [Export(typeof(IComponentCompositionService))]
  public sealed class ComponentCompositionService : IComponentCompositionService
  {
    [Import]
    private CompositionContainer compositionContainer;

    [DebuggerNonUserCode]
    public T Resolve<T>()
    {
      // GetExportedValue throws when no export, or more than one export, matches T.
      return compositionContainer.GetExportedValue<T>();
    }

    [DebuggerNonUserCode]
    public T Resolve<T>(string contractName)
    {
      return compositionContainer.GetExportedValue<T>(contractName);
    }

    public T TryResolve<T>()
    {
      // Returns default(T) when nothing matches, but still throws when several exports match.
      return compositionContainer.GetExportedValueOrDefault<T>();
    }

    public T TryResolve<T>(string contractName)
    {
      return compositionContainer.GetExportedValueOrDefault<T>(contractName);
    }

    public IComponentScope<T> Create<T>()
      where T : class
    {
      // GetExport returns a Lazy whose value is created on the first read of Value, not here.
      return new ComponentScope<T>(compositionContainer.GetExport<T>(), compositionContainer);
    }

    public void ComposeParts(object component)
    {
      lock (compositionContainer)
      {
        AttributedModelServices.ComposeParts(compositionContainer, component);
      }
    }

    public void SatisfyImportsOnce(object component)
    {
      AttributedModelServices.SatisfyImportsOnce(compositionContainer, component);
    }

    public T[] ResolveAll<T>()
    {
      return compositionContainer.GetExportedValues<T>().ToArray();
    }

    [DebuggerNonUserCode]
    public void RegisterComponent<T>(T instance)
    {
      lock (compositionContainer) 
      {
        AttributedModelServices.ComposeExportedValue(compositionContainer, instance);
      }
    }

    void RegisterComponent(Type type)
    {
      var batch = new CompositionBatch();
      // Creates a part from the type's attributed definition; composing the batch lets the
      // container build it and publish its exports.
      batch.AddPart(AttributedModelServices.CreatePartDefinition(type, null, false).CreatePart());
      
      lock (compositionContainer)
      {
        compositionContainer.Compose(batch);  
      }
    }

    public void RegisterComponent<T>()
    {
      RegisterComponent(typeof(T));
    }

    /// <summary>
    /// Compose parts which are custom for multi-board assemblies.
    /// </summary>
    public void ComposeCustomParts()
    {
      foreach (var part in ResolveAll<ICustomCompositionPart>())
      {
        part.ComposeInto(this);
      }
    }
  }

  sealed class ComponentScope<T> : IComponentScope<T>
    where T : class
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly Lazy<T> export;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CompositionContainer container;

    public ComponentScope(Lazy<T> export, CompositionContainer container)
    {
      this.export = export;
      this.container = container;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public T Value
    {
      get { return export.Value; }
    }

    public void Dispose()
    {
      // Releasing the export lets the container dispose a non-shared instance it created for this
      // scope.
      container.ReleaseExport(export);
    }
  }
}
