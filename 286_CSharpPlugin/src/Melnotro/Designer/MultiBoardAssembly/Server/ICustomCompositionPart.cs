namespace Melnotro.Designer.MultiBoardAssembly.Server
{
    /// <summary>
    /// A part that composes what is custom for multi-board assemblies into the composition service
    /// (ComponentCompositionService.ComposeCustomParts asks each exported one). Written from its
    /// caller.
    /// </summary>
    public interface ICustomCompositionPart
    {
        void ComposeInto(ComponentCompositionService compositionService);
    }
}
