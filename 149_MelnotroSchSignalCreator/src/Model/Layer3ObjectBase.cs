/*
 * Base that gives each object a settable Layer3Id, which InitId replaces with a fresh random one.
 */
namespace Melnotro.Sch.SignalCreator.Model;

public abstract class Layer3ObjectBase
{
    public Layer3Id Id { get; set; }

    protected Layer3ObjectBase(Layer3Id id)
    {
        Id = id;
    }

    public virtual void InitId()
    {
        Id = Layer3Id.Create();
    }
}
