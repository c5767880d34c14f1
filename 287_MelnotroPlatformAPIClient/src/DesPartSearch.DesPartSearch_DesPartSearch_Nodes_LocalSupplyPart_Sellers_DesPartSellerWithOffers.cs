/*
 * Pairs a seller's Company with the list of Offers for a local supply part, both fixed at
 * construction. Equality requires the same runtime type, an equal Company, and offers equal
 * element by element in order. GetHashCode combines the company hash with each offer's hash, so
 * equal sellers hash alike.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers
    : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers
    , IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers
    , System.IEquatable<
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers>
{
    public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers(
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company company,
        global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers> offers)
    {
        Company = company;
        Offers = offers;
    }

    public IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company Company { get; }

    public global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers> Offers { get; }

    /// <summary>
    /// Company is compared directly and must be non-null. A seller with the same company but its
    /// offers in a different order is not equal.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers? other)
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

        return Company.Equals(other.Company) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Offers, other.Offers);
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers)obj);
    }

    /// <summary>
    /// Offers is enumerated without a null check, so it must be non-null. With no offers, the hash
    /// is 5 XOR 397 times the company hash.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;
            hash ^= 397 * Company.GetHashCode();

            foreach (var item in Offers)
            {
                hash ^= 397 * item.GetHashCode();
            }

            return hash;
        }
    }
}
