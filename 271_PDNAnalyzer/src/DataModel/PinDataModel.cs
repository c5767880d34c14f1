using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

/// <summary>
/// A component pin, identified by Id alone for equality.
/// </summary>
internal class PinDataModel : IPinDataModel
{
    public PinDataModel(string id, IComponentDataModel component, string designator, INetDataModel net, string descriptor, IPrimitiveLocationDataModel location)
    {
        Id = id;
        // A missing location is replaced by the origin, so Location is never null after
        // construction.
        Location = location ?? new LocationDataModel(0, 0);
        Component = component;
        Designator = designator;
        Descriptor = descriptor;
        Net = net;
    }

    /// <summary>
    /// This overload leaves Component null; it can be set later through the internal setter.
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
        // Equality uses only Id, but the hash also uses mutable fields such as Name, Net and
        // IsMissing, so two equal pins can hash differently.
        return Id.Equals(other.Id);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = Id != null ? Id.GetHashCode() : 0;
            hashCode = (hashCode * 397) ^ (Location != null ? Location.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Component != null ? Component.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Designator != null ? Designator.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Descriptor != null ? Descriptor.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (NetName != null ? NetName.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ IsMissing.GetHashCode();
            return hashCode;
        }
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Formats as "Name (NetName)"; null parts show as empty text.
        return Name + " (" + NetName + ")";
    }
}
