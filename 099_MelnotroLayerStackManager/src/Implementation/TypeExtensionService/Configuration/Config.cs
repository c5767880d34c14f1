namespace Melnotro.LayerStackManager.Implementation.TypeExtensionService.Configuration
{
    /// <summary>
    /// The names the layer type extension service's mappers are registered under.
    /// </summary>
    internal static class Config
    {
        public static readonly string DtoToModelMapping = "DtoToModelMapping";
        public static readonly string ModelToDtoMapping = "ModelToDtoMapping";
    }
}
