/*
 * Records a primitive's original and new names under a fixed id, with a location that starts as a
 * default LocationDataModel and is replaced only through SetLocation.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

internal class RenamedPrimitiveDataModel : IRenamedPrimitiveDataModel
{
    private IPrimitiveLocationDataModel location = new LocationDataModel();

    public RenamedPrimitiveDataModel(string id)
    {
        Id = id;
    }

    /// <inheritdoc />
    public string Id { get; }

    /// <inheritdoc />
    public string OriginalName { get; set; }

    /// <inheritdoc />
    public string NewName { get; set; }

    /// <inheritdoc />
    public IPrimitiveLocationDataModel Location => location;

    /// <inheritdoc />
    public void SetLocation(IPrimitiveLocationDataModel primLocation)
    {
        // Stores the given reference as it is, including null.
        location = primLocation;
    }
}
