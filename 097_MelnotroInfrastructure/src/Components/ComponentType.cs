namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// The kind of a component. A SingleInstance component is made once per program; the loader
    /// uses its owner when the owner is of that component's type.
    /// </summary>
    public enum ComponentType
    {
        Library,
        Managed,
        Editor,
        SingleInstance,
        Runtime,
        User,
        InternalApplicationService,
        TechnologyComponent
    }
}
