/*
 * Represents one provider part reached through a search node's custom part branch: ProviderId,
 * Manufacturer, Mpn, a list of sellers and an optional Category. It implements both its own
 * interface and IDesPartSearch_DesPartSearch_Nodes_CustomPart, which is the type of a search
 * node's CustomPart property. Values are set once in the constructor, and Equals and GetHashCode
 * cover the same five members.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart
    : IDesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart
    , IDesPartSearch_DesPartSearch_Nodes_CustomPart
    , System.IEquatable<
        DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart>
{
    public DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart(
        string providerId,
        IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer manufacturer,
        string mpn,
        global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers> sellers,
        IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category category)
    {
        ProviderId = providerId;
        Manufacturer = manufacturer;
        Mpn = mpn;
        Sellers = sellers;
        Category = category;
    }

    public string ProviderId { get; }

    public IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer Manufacturer { get; }

    public string Mpn { get; }

    public global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers> Sellers { get; }

    public IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category Category { get; }

    /// <summary>
    /// ProviderId, Manufacturer and Mpn are compared directly and must be non-null. Sellers are
    /// matched in order through ComparisonHelper.SequenceEqual. Category is the only member where
    /// two nulls count as equal. The &amp;&amp; chain stops at the first mismatch.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart? other)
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
            Manufacturer.Equals(other.Manufacturer) &&
            Mpn.Equals(other.Mpn) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Sellers, other.Sellers) &&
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart)obj);
    }

    /// <summary>
    /// Mirrors Equals by combining 397 times each member's hash by XOR onto a start of 5, with a
    /// null Category skipped.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;
            hash ^= 397 * ProviderId.GetHashCode();
            hash ^= 397 * Manufacturer.GetHashCode();
            hash ^= 397 * Mpn.GetHashCode();

            // The Sellers list is enumerated directly, so hashing needs it non-null. An empty list
            // contributes nothing, and reordering sellers leaves the hash unchanged.
            foreach (var item in Sellers)
            {
                hash ^= 397 * item.GetHashCode();
            }

            if (Category is not null)
            {
                hash ^= 397 * Category.GetHashCode();
            }

            return hash;
        }
    }
}
