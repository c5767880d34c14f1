/*
 * Represents a provider part reached through a search node's local supply part branch. It holds
 * ProviderId, a list of sellers, a Manufacturer, Mpn and an optional Category. It has the same
 * shape as the custom-part provider class but uses its own interface types, so the two branches
 * stay distinct types. The constructor stores references as given, and Equals and GetHashCode
 * cover all five members.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart
    : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart
    , IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart
    , System.IEquatable<
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart>
{
    public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart(
        string providerId,
        global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers> sellers,
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer manufacturer,
        string mpn,
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category category)
    {
        ProviderId = providerId;
        Sellers = sellers;
        Manufacturer = manufacturer;
        Mpn = mpn;
        Category = category;
    }

    public string ProviderId { get; }

    public global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers> Sellers { get; }

    public IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer Manufacturer { get; }

    public string Mpn { get; }

    public IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category Category { get; }

    /// <summary>
    /// Sellers are matched element by element in order through ComparisonHelper.SequenceEqual, each
    /// using its own Equals. ProviderId, Manufacturer and Mpn must be non-null. Only Category
    /// treats two nulls as equal.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        return ProviderId.Equals(other.ProviderId) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Sellers, other.Sellers) &&
            Manufacturer.Equals(other.Manufacturer) &&
            Mpn.Equals(other.Mpn) &&
            (Category is null
                ? other.Category is null
                : Category.Equals(other.Category));
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart)obj);
    }

    /// <summary>
    /// Folds each member in as 397 times its hash by XOR onto 5. Category is skipped when null,
    /// matching Equals.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;
            hash ^= 397 * ProviderId.GetHashCode();

            // The Sellers list is enumerated directly and must be non-null. Because XOR ignores
            // order, sellers with hashes a then b give the same result as b then a.
            foreach (var item in Sellers)
            {
                hash ^= 397 * item.GetHashCode();
            }

            hash ^= 397 * Manufacturer.GetHashCode();
            hash ^= 397 * Mpn.GetHashCode();

            if (Category is not null)
            {
                hash ^= 397 * Category.GetHashCode();
            }

            return hash;
        }
    }
}
