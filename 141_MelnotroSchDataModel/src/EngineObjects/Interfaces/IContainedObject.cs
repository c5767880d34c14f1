namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces
{
    /// <summary>
    /// An engine object held by a container through its data object.
    /// </summary>
    public interface IContainedObject
    {
    }

    /// <summary>
    /// A contained object with a unique id.
    /// </summary>
    public interface IIdentifiedObject : IContainedObject
    {
    }

    /// <summary>
    /// An identified object that holds other objects.
    /// </summary>
    public interface IContainer : IIdentifiedObject
    {
    }
}
