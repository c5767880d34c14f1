/*
 * Represents one pin with an id, designator, descriptor, net, location and an optional owning
 * component; equality and hashing depend on Id alone.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

internal class PinDataModel : IPinDataModel
{
    public PinDataModel(string id, IComponentDataModel component, string designator, INetDataModel net, string descriptor, IPrimitiveLocationDataModel location)
    {
        Id = id;
        // A null location is replaced by a LocationDataModel at (0, 0), so Location is never null.
        Location = location ?? new LocationDataModel(0, 0);
        Component = component;
        Designator = designator;
        Descriptor = descriptor;
        Net = net;
    }

    /// <summary>
    /// Leaves Component null; it can be set later through the internal setter.
    /// </summary>
    public PinDataModel(string id, string designator, INetDataModel net, string descriptor, IPrimitiveLocationDataModel location)
    {
        Id = id;
        Location = location ?? new LocationDataModel(0, 0);
        Designator = designator;
        Descriptor = descriptor;
        Net = net;
    }

    /// <inheritdoc/>
    public string Id { get; }

    /// <inheritdoc/>
    public IPrimitiveLocationDataModel Location { get; }

    /// <inheritdoc/>
    public IComponentDataModel Component { get; internal set; }

    /// <inheritdoc/>
    public string Name { get; set; }

    /// <inheritdoc/>
    public string Designator { get; }

    /// <inheritdoc/>
    public string Descriptor { get; }

    /// <inheritdoc/>
    public INetDataModel Net { get; set; }

    /// <inheritdoc />
    public string NetName => Net?.Name;

    /// <inheritdoc/>
    public bool IsMissing { get; set; }

    /// <inheritdoc/>
    public int Hash { get; set; }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
        if (obj is null)
        {
            return false;
        }

        // The runtime types must match exactly, so a pin is not equal to an instance of a subclass
        // even when the Id is the same.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return Equals((PinDataModel)obj);
    }

    /// <inheritdoc cref="object.Equals(object)"/>
    protected bool Equals(PinDataModel other)
    {
        // Equality uses only Id, and the hash is taken from Id alone, so equal pins hash
        // alike.
        return Id.Equals(other.Id);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        return Id != null ? Id.GetHashCode() : 0;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Neither constructor sets Name, so until it is assigned the text starts with a space: a
        // pin on net VCC shows " (VCC)", and with Name 1 it shows "1 (VCC)".
        return Name + " (" + NetName + ")";
    }
}
