/*
 * Read-only view of one clearance value paired with its layer name.
 */
namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    public interface IClearanceByLayerWrapper
    {
        string LayerName { get; }

        string Value { get; }
    }
}
