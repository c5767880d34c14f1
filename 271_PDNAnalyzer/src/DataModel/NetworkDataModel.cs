/*
 * Describes one network as a list of power nets, a list of ground nets and a list of component
 * pins, each held in a private list. Code inside the assembly edits these lists through the IList
 * properties, while the interface sees the same lists only as enumerables. The missing-net checks
 * and the first-net name lookups read those lists. UpdateName copies the first power net's name
 * into Name, and Equals counts two networks as equal when either their Ids or their Names match.
 */
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel;

internal class NetworkDataModel : INetworkDataModel
{
    private readonly List<INetDataModel> powerNets = [];
    private readonly List<INetDataModel> groundNets = [];
    private readonly List<IComponentPinDataModel> componentPins = [];

    /// <summary>
    /// Each instance gets a fresh GUID string as Id, so no two instances share one; Name starts
    /// from a resource default.
    /// </summary>
    public NetworkDataModel()
    {
        Id = Guid.NewGuid().ToString();
        Name = Properties.Resources.DataModel_DefaultNetworkName;
    }

    public NetworkDataModel(string name)
        : this()
    {
        Name = name;
    }

    /// <inheritdoc />
    public string Id { get; }

    /// <inheritdoc />
    public string Name { get; internal set; }

    /// <inheritdoc />
    public DropLimits DcDropLimitKind { get; set; }

    /// <inheritdoc />
    public double DcDropLimit { get; set; }

    /// <inheritdoc />
    IEnumerable<INetDataModel> INetworkDataModel.PowerNets => powerNets;

    /// <inheritdoc cref="INetworkDataModel.PowerNets" />
    public IList<INetDataModel> PowerNets => powerNets;

    IEnumerable<INetDataModel> INetworkDataModel.GroundNets => groundNets;

    /// <inheritdoc cref="INetworkDataModel.GroundNets" />
    public IList<INetDataModel> GroundNets => groundNets;

    IEnumerable<IComponentPinDataModel> INetworkDataModel.ComponentPins => componentPins;

    /// <inheritdoc cref="INetworkDataModel.ComponentPins" />
    public IList<IComponentPinDataModel> ComponentPins => componentPins;


    /// <inheritdoc />
    public bool HasMissingNets()
    {
        return GroundNets.Any(netDataModel => netDataModel.IsMissing) ||
               PowerNets.Any(netDataModel => netDataModel.IsMissing);
    }

    /// <inheritdoc />
    public IEnumerable<INetDataModel> GetMissingNets()
    {
        // Ground nets come first, then power nets; Union drops repeats by the nets' own equality,
        // so a net held in both lists is returned once.
        return GroundNets.Union(PowerNets).Where(netDataModel => netDataModel.IsMissing);
    }

    /// <inheritdoc />
    public string GetPowerNetName()
    {
        // Only the first power net is used, and an empty string rather than null comes back when
        // the list is empty.
        return PowerNets.FirstOrDefault()?.Name ?? string.Empty;
    }

    /// <inheritdoc />
    public string GetGroundNetName()
    {
        return GroundNets.FirstOrDefault()?.Name ?? string.Empty;
    }

    public void UpdateName()
    {
        if (PowerNets.Any())
        {
            // Name changes only when a power net exists; with none, the current name stays.
            Name = PowerNets.FirstOrDefault()?.Name;
        }
    }

    /// <inheritdoc />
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

        return Equals((NetworkDataModel)obj);
    }

    /// <inheritdoc cref="Equals(object)" />
    protected bool Equals(NetworkDataModel other)
    {
        // Either a matching Id or a matching Name is enough, so two networks with different Ids
        // but the same Name compare equal.
        return Id.Equals(other.Id) || Name.Equals(other.Name);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            // The hash mixes Id and Name, and Name can change through UpdateName, so the hash of a
            // stored instance can change.
            int hashCode = 0;
            hashCode = (hashCode * 397) ^ (Id != null ? Id.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            return hashCode;
        }
    }
}
