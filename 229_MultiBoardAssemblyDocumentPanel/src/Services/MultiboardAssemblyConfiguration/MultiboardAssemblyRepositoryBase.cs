/*
 * Base for repositories that translate between a panel-side data object type and an underlying
 * source object. Subclasses read from and write to that object through Source.
 */
namespace MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;

public abstract class MultiboardAssemblyRepositoryBase<TMbaDataObject, TPcbDataObject> : IMultiboardAssemblyRepository<TMbaDataObject>
{
    protected TPcbDataObject Source { get; }

    public MultiboardAssemblyRepositoryBase(TPcbDataObject source)
    {
        Source = source;
    }

    public abstract TMbaDataObject Read();
    public abstract void Write(TMbaDataObject dataObject);
}
