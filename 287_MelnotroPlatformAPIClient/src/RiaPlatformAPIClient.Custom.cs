using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;

namespace Melnotro.PlatformAPIClient;

/// <summary>
/// Represents a seller company with pricing and availability offers for a part in the Supply & Demand database.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers
{
    /// <summary>
    /// The offers list is stored by reference, and the equality and hash below read it on every
    /// call.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers(global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company company, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource? customPartSource, IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers> offers)
    {
        Company = company;
        CustomPartSource = customPartSource;
        Offers = offers;
    }

    /// <summary>
    /// The company that publishes the offer.
    /// </summary>
    public global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company Company { get; }

    /// <summary>
    /// The Supply Nexus custom source that imported this supplier data, if applicable.
    /// Null for native (non-custom) supplier data.
    /// </summary>
    public global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource? CustomPartSource { get; }

    /// <summary>
    /// The offers from this seller matching the provided region filter.
    /// </summary>
    public IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers> Offers { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Exact runtime types must match, so an instance of a derived class never equals a base
        // instance. This keeps Equals symmetric.
        if (other.GetType() != GetType())
        {
            return false;
        }

        // Offers is compared element by element in order, so the same offers in a different order
        // make two sellers unequal. CustomPartSource counts as equal only when both are null or
        // both are equal.
        return Company.Equals(other.Company) && (CustomPartSource == null && other.CustomPartSource == null ||
            CustomPartSource != null && CustomPartSource.Equals(other.CustomPartSource)) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Offers, other.Offers);
    }

    /// <inheritdoc />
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

        // Runs the same type test before the cast below, so the cast cannot fail.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        // unchecked makes 397 * hash wrap around on overflow instead of throwing when the project
        // builds with overflow checking enabled.
        unchecked
        {
            var hashCode = 5;

            // XOR is order-insensitive, so reordering Offers leaves the hash unchanged even though
            // Equals then returns false. That stays valid, because equal objects still hash alike.
            // Example: with a Company hash of 1 and nothing else, the result is 5 ^ 397 = 392.
            hashCode ^= 397 * Company.GetHashCode();

            // A null CustomPartSource adds nothing to the hash, which matches Equals treating two
            // nulls as equal.
            if (CustomPartSource != null)
            {
                hashCode ^= 397 * CustomPartSource.GetHashCode();
            }

            // An empty Offers list adds nothing, so a seller with no offers hashes on Company and
            // CustomPartSource alone.
            foreach (var offersItem in Offers)
            {
                hashCode ^= 397 * offersItem.GetHashCode();
            }

            return hashCode;
        }
    }

}

/// <summary>
/// Represents a component category in the Supply &amp; Demand taxonomy, including its hierarchical path.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory
{
    /// <summary>
    /// All four strings are dereferenced in Equals and GetHashCode, so none may be null, including
    /// ParentCategoryId.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory(string categoryId, string name, string parentCategoryId, string path)
    {
        CategoryId = categoryId;
        Name = name;
        ParentCategoryId = parentCategoryId;
        Path = path;
    }

    /// <summary>
    /// The unique identifier for this category.
    /// </summary>
    public string CategoryId { get; }

    /// <summary>
    /// The display name of the category.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// The parent category ID, if this is a subcategory.
    /// </summary>
    public string ParentCategoryId { get; }

    /// <summary>
    /// The hierarchical path of the category (e.g., "Resistors/Chip Resistors").
    /// </summary>
    public string Path { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory? other)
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

        // string.Equals is ordinal and case-sensitive, so "Resistors" and "resistors" differ.
        // Every field must be non-null here, or this throws.
        return CategoryId.Equals(other.CategoryId) && Name.Equals(other.Name) && ParentCategoryId.Equals(other.ParentCategoryId) && Path.Equals(other.Path);
    }

    /// <inheritdoc />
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            // All four strings are hashed without null checks, matching the non-null contract of
            // the constructor.
            hashCode ^= 397 * CategoryId.GetHashCode();

            hashCode ^= 397 * Name.GetHashCode();

            hashCode ^= 397 * ParentCategoryId.GetHashCode();

            hashCode ^= 397 * Path.GetHashCode();

            return hashCode;
        }
    }

}

/// <summary>
/// A seller company providing supply information for this part.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer
{
    /// <summary>
    /// All eleven values are taken as given. OfferId and Sku must be non-null, because Equals and
    /// GetHashCode dereference them directly.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer(string? eligibleRegion, int? factoryLeadDays, int? inventoryLevel, int? moq, string offerId, int? orderMultiple, string? packaging, string sku, global::System.DateTimeOffset? updated, string? clickUrl, IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices> prices)
    {
        EligibleRegion = eligibleRegion;
        FactoryLeadDays = factoryLeadDays;
        InventoryLevel = inventoryLevel;
        Moq = moq;
        OfferId = offerId;
        OrderMultiple = orderMultiple;
        Packaging = packaging;
        Sku = sku;
        Updated = updated;
        ClickUrl = clickUrl;
        Prices = prices;
    }

    /// <summary>
    /// The region where this offer is available/eligible.
    /// </summary>
    public string? EligibleRegion { get; }

    /// <summary>
    /// The lead time in days from manufacturer for new stock. May be null if unknown.
    /// </summary>
    public int? FactoryLeadDays { get; }

    /// <summary>
    /// The current stock quantity available from this seller. May be null if unknown.
    /// </summary>
    public int? InventoryLevel { get; }

    /// <summary>
    /// The minimum order quantity (MOQ) for this offer. May be null if unknown.
    /// </summary>
    public int? Moq { get; }

    /// <summary>
    /// The unique identifier for this offer.
    /// </summary>
    public string OfferId { get; }

    /// <summary>
    /// The required order multiple in which parts must be ordered.
    /// </summary>
    public int? OrderMultiple { get; }

    /// <summary>
    /// The packaging type (e.g., Digi-Reel, Tape and Reel). May be null for custom suppliers that don't provide packaging information.
    /// </summary>
    public string? Packaging { get; }

    /// <summary>
    /// The seller's SKU or part number for this offer.
    /// </summary>
    public string Sku { get; }

    /// <summary>
    /// When the offer was last updated. May be null for custom suppliers that don't provide update timestamps.
    /// </summary>
    public global::System.DateTimeOffset? Updated { get; }

    /// <summary>
    /// The optional URL for linking to this seller's product page.
    /// </summary>
    public string? ClickUrl { get; }

    /// <summary>
    /// The pricing break points for this offer (volume-based pricing).
    /// </summary>
    public IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices> Prices { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer? other)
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

        // Nullable ints are compared through object.Equals, which treats two nulls as equal and a
        // null and a value as unequal. Updated compares DateTimeOffset instants, so 10:00+00:00
        // equals 11:00+01:00.
        return (EligibleRegion == null && other.EligibleRegion == null || EligibleRegion != null &&
            EligibleRegion.Equals(other.EligibleRegion)) && (global::System.Object.Equals(FactoryLeadDays,
            other.FactoryLeadDays)) && (global::System.Object.Equals(InventoryLevel, other.InventoryLevel)) &&
            (global::System.Object.Equals(Moq, other.Moq)) && OfferId.Equals(other.OfferId) &&
            (global::System.Object.Equals(OrderMultiple, other.OrderMultiple)) && (Packaging == null && other.Packaging == null || Packaging != null &&
            Packaging.Equals(other.Packaging)) && Sku.Equals(other.Sku) && (!Updated.HasValue && !other.Updated.HasValue ||
            Updated.HasValue && Updated.Equals(other.Updated)) && (ClickUrl == null && other.ClickUrl == null ||
            ClickUrl != null && ClickUrl.Equals(other.ClickUrl)) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Prices,
            other.Prices);
    }

    /// <inheritdoc />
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            // Each null optional field is skipped, so an offer with every optional field null
            // hashes on OfferId, Sku and Prices only.
            if (EligibleRegion != null)
            {
                hashCode ^= 397 * EligibleRegion.GetHashCode();
            }

            if (FactoryLeadDays != null)
            {
                hashCode ^= 397 * FactoryLeadDays.GetHashCode();
            }

            if (InventoryLevel != null)
            {
                hashCode ^= 397 * InventoryLevel.GetHashCode();
            }

            if (Moq != null)
            {
                hashCode ^= 397 * Moq.GetHashCode();
            }

            hashCode ^= 397 * OfferId.GetHashCode();

            if (OrderMultiple != null)
            {
                hashCode ^= 397 * OrderMultiple.GetHashCode();
            }

            if (Packaging != null)
            {
                hashCode ^= 397 * Packaging.GetHashCode();
            }

            hashCode ^= 397 * Sku.GetHashCode();

            if (Updated != null)
            {
                // DateTimeOffset hashes by UTC instant, consistent with Equals treating differing
                // offsets for the same instant as equal.
                hashCode ^= 397 * Updated.GetHashCode();
            }

            if (ClickUrl != null)
            {
                hashCode ^= 397 * ClickUrl.GetHashCode();
            }

            // Price breaks are XOR-combined, so their order does not affect the hash, while Equals
            // requires the same order.
            foreach (var pricesItem in Prices)
            {
                hashCode ^= 397 * pricesItem.GetHashCode();
            }

            return hashCode;
        }
    }

}

/// <summary>
/// Represents a seller company with pricing and availability offers for a part in the Supply &amp; Demand database.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer
{
    /// <summary>
    /// Same layout as the local-supply offer type, but as a separate type it never equals one, even
    /// with identical fields.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer(string? eligibleRegion, int? factoryLeadDays, int? inventoryLevel, int? moq, string offerId, int? orderMultiple, string? packaging, string sku, global::System.DateTimeOffset? updated, string? clickUrl, IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices> prices)
    {
        EligibleRegion = eligibleRegion;
        FactoryLeadDays = factoryLeadDays;
        InventoryLevel = inventoryLevel;
        Moq = moq;
        OfferId = offerId;
        OrderMultiple = orderMultiple;
        Packaging = packaging;
        Sku = sku;
        Updated = updated;
        ClickUrl = clickUrl;
        Prices = prices;
    }

    /// <summary>
    /// The region where this offer is available/eligible.
    /// </summary>
    public string? EligibleRegion { get; }

    /// <summary>
    /// The lead time in days from manufacturer for new stock. May be null if unknown.
    /// </summary>
    public int? FactoryLeadDays { get; }

    /// <summary>
    /// The current stock quantity available from this seller. May be null if unknown.
    /// </summary>
    public int? InventoryLevel { get; }

    /// <summary>
    /// The minimum order quantity (MOQ) for this offer. May be null if unknown.
    /// </summary>
    public int? Moq { get; }

    /// <summary>
    /// The unique identifier for this offer.
    /// </summary>
    public string OfferId { get; }

    /// <summary>
    /// The required order multiple in which parts must be ordered.
    /// </summary>
    public int? OrderMultiple { get; }

    /// <summary>
    /// The packaging type (e.g., Digi-Reel, Tape and Reel).
    /// </summary>
    public string? Packaging { get; }

    /// <summary>
    /// The seller's SKU or part number for this offer.
    /// </summary>
    public string Sku { get; }

    /// <summary>
    /// When the offer was last updated.
    /// </summary>
    public global::System.DateTimeOffset? Updated { get; }

    /// <summary>
    /// The optional URL for linking to this seller's product page.
    /// </summary>
    public string? ClickUrl { get; }

    /// <summary>
    /// The pricing break points for this offer (volume-based pricing).
    /// </summary>
    public IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices> Prices { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer? other)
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

        // Same rules as the local-supply offer: null equals null for optional fields, Updated
        // compares by instant, and Prices must match in order.
        return (EligibleRegion == null && other.EligibleRegion == null || EligibleRegion != null &&
            EligibleRegion.Equals(other.EligibleRegion)) && (global::System.Object.Equals(FactoryLeadDays,
            other.FactoryLeadDays)) && (global::System.Object.Equals(InventoryLevel, other.InventoryLevel)) &&
            (global::System.Object.Equals(Moq, other.Moq)) && OfferId.Equals(other.OfferId) &&
            (global::System.Object.Equals(OrderMultiple, other.OrderMultiple)) && (Packaging == null && other.Packaging == null || Packaging != null &&
            Packaging.Equals(other.Packaging)) && Sku.Equals(other.Sku) && (!Updated.HasValue && !other.Updated.HasValue ||
            Updated.HasValue && Updated.Equals(other.Updated)) && (ClickUrl == null && other.ClickUrl == null ||
            ClickUrl != null && ClickUrl.Equals(other.ClickUrl)) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Prices,
            other.Prices);
    }

    /// <inheritdoc />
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            if (EligibleRegion != null)
            {
                hashCode ^= 397 * EligibleRegion.GetHashCode();
            }

            if (FactoryLeadDays != null)
            {
                hashCode ^= 397 * FactoryLeadDays.GetHashCode();
            }

            if (InventoryLevel != null)
            {
                hashCode ^= 397 * InventoryLevel.GetHashCode();
            }

            if (Moq != null)
            {
                hashCode ^= 397 * Moq.GetHashCode();
            }

            hashCode ^= 397 * OfferId.GetHashCode();

            if (OrderMultiple != null)
            {
                hashCode ^= 397 * OrderMultiple.GetHashCode();
            }

            if (Packaging != null)
            {
                hashCode ^= 397 * Packaging.GetHashCode();
            }

            hashCode ^= 397 * Sku.GetHashCode();

            if (Updated != null)
            {
                hashCode ^= 397 * Updated.GetHashCode();
            }

            if (ClickUrl != null)
            {
                hashCode ^= 397 * ClickUrl.GetHashCode();
            }

            // Reordering Prices keeps the hash but breaks equality, which is still consistent.
            foreach (var pricesItem in Prices)
            {
                hashCode ^= 397 * pricesItem.GetHashCode();
            }

            return hashCode;
        }
    }

}

/// <summary>
/// Price-quantity tuple for a specific quantity break.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint
{
    /// <summary>
    /// Quantity is the threshold at which Price applies, and Currency belongs to this point alone,
    /// so breaks in one offer may differ in currency.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint(string currency, double price, int quantity)
    {
        Currency = currency;
        Price = price;
        Quantity = quantity;
    }

    /// <summary>
    /// The ISO 4217 currency code (e.g., "USD", "EUR").
    /// </summary>
    public string Currency { get; }

    /// <summary>
    /// The unit price at this quantity level.
    /// </summary>
    public double Price { get; }

    /// <summary>
    /// The quantity threshold for this price point.
    /// </summary>
    public int Quantity { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint? other)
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

        // object.Equals on two doubles uses double.Equals, so NaN equals NaN here while 0.1 + 0.2
        // does not equal 0.3. Currency compares ordinally, so "USD" and "usd" differ.
        return Currency.Equals(other.Currency) && (global::System.Object.Equals(Price, other.Price)) &&
            (global::System.Object.Equals(Quantity, other.Quantity));
    }

    /// <inheritdoc />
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            hashCode ^= 397 * Currency.GetHashCode();

            // double.GetHashCode agrees with double.Equals, so values equal under the comparison
            // above also hash alike.
            hashCode ^= 397 * Price.GetHashCode();

            hashCode ^= 397 * Quantity.GetHashCode();

            return hashCode;
        }
    }

}

/// <summary>
/// Price-quantity tuple for a specific quantity break.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint : global::System.IEquatable<DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint>, global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint
{
    /// <summary>
    /// This is a separate type from the local-supply price point, so the two never compare equal
    /// even with the same values.
    /// </summary>
    public DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint(string currency, double price, int quantity)
    {
        Currency = currency;
        Price = price;
        Quantity = quantity;
    }

    /// <summary>
    /// The ISO 4217 currency code (e.g., "USD", "EUR").
    /// </summary>
    public string Currency { get; }

    /// <summary>
    /// The unit price at this quantity level.
    /// </summary>
    public double Price { get; }

    /// <summary>
    /// The quantity threshold for this price point.
    /// </summary>
    public int Quantity { get; }

    /// <inheritdoc />
    public virtual bool Equals(DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint? other)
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

        // Price equality is exact. A price computed by arithmetic may not match one parsed from
        // the response.
        return Currency.Equals(other.Currency) && (global::System.Object.Equals(Price, other.Price)) &&
            (global::System.Object.Equals(Quantity, other.Quantity));
    }

    /// <inheritdoc />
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            hashCode ^= 397 * Currency.GetHashCode();

            hashCode ^= 397 * Price.GetHashCode();

            hashCode ^= 397 * Quantity.GetHashCode();

            return hashCode;
        }
    }

}

/// <summary>
/// The exact SDM version.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion : global::System.IEquatable<GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion>, global::Melnotro.PlatformAPIClient.IGetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion
{
    /// <summary>
    /// The download URL is stored exactly as received and is not re-escaped. The comment on the
    /// property below says it must be used as given.
    /// </summary>
    public GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion(string downloadUrl, string id, string name, int version)
    {
        DownloadUrl = downloadUrl;
        Id = id;
        Name = name;
        Version = version;
    }

    /// <summary>
    /// The service SAS download URL (`uri`). Valid for 1 hour from generation. On
    /// successful SAS generation, counts as one download and increments the version's
    /// download count.
    /// Stable contract:
    /// - HTTP GET on the URL returns the SDM ZIP. No auth header required.
    /// - URL is pre-encoded; do not re-escape.
    /// - Format:
    /// `https://{host}/dpsdm/{modelId}/{version}/download?sv={serviceVersion}&amp;sig={signature}`
    /// , valid 3600 seconds.
    /// </summary>
    public string DownloadUrl { get; }

    public string Id { get; }

    public string Name { get; }

    public int Version { get; }

    /// <inheritdoc />
    public virtual bool Equals(GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion? other)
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

        // DownloadUrl takes part in equality, so two results for the same Id and Version compare
        // unequal when their download URLs differ.
        return DownloadUrl.Equals(other.DownloadUrl) && Id.Equals(other.Id) && (Name == null && other.Name == null || Name != null &&
            Name.Equals(other.Name)) && (global::System.Object.Equals(Version, other.Version));
    }

    /// <inheritdoc />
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

        return Equals((GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            // The hash includes DownloadUrl, so results are keyed by URL as well as by Id and
            // Version.
            hashCode ^= 397 * DownloadUrl.GetHashCode();

            hashCode ^= 397 * Id.GetHashCode();

            // Name is skipped when null, matching the null-tolerant comparison in Equals.
            if (Name != null)
            {
                hashCode ^= 397 * Name.GetHashCode();
            }

            // int.GetHashCode returns the value itself, so Version 3 contributes 397 * 3 = 1191
            // before the XOR.
            hashCode ^= 397 * Version.GetHashCode();

            return hashCode;
        }
    }

}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class GetSolutionsResult : global::System.IEquatable<GetSolutionsResult>, global::Melnotro.PlatformAPIClient.IGetSolutionsResult
{
    /// <summary>
    /// The list is kept by reference, and equality and the hash iterate it on each call.
    /// </summary>
    public GetSolutionsResult(IReadOnlyList<global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions> solSolutions)
    {
        SolSolutions = solSolutions;
    }

    /// <summary>
    /// Returns the solutions in the current tenant
    /// </summary>
    public IReadOnlyList<global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions> SolSolutions { get; }

    /// <inheritdoc />
    public virtual bool Equals(GetSolutionsResult? other)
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

        // Two results are equal only when both hold equal solutions in the same order. Two empty
        // lists are equal.
        return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(SolSolutions, other.SolSolutions);
    }

    /// <inheritdoc />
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

        return Equals((GetSolutionsResult)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            // An empty list leaves the seed, so a result with no solutions hashes to 5.
            foreach (var solSolutionsItem in SolSolutions)
            {
                // XOR makes the hash ignore order, while SequenceEqual does not, which keeps equal
                // results hashing alike.
                hashCode ^= 397 * solSolutionsItem.GetHashCode();
            }

            return hashCode;
        }
    }

}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public partial class GetSolutions_SolSolutions_SolSolution : global::System.IEquatable<GetSolutions_SolSolutions_SolSolution>, global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions_SolSolution
{
    /// <summary>
    /// Id and Name must be non-null, because Equals and GetHashCode dereference them without
    /// checks.
    /// </summary>
    public GetSolutions_SolSolutions_SolSolution(string id, string name, string? description, bool isScaffolding)
    {
        Id = id;
        Name = name;
        Description = description;
        IsScaffolding = isScaffolding;
    }

    /// <summary>
    /// The solution Id
    /// </summary>
    public string Id { get; }

    /// <summary>
    /// The solution name
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// The optional solution description
    /// </summary>
    public string? Description { get; }

    /// <summary>
    /// Solution whether supported or not
    /// </summary>
    public bool IsScaffolding { get; }

    /// <inheritdoc />
    public virtual bool Equals(GetSolutions_SolSolutions_SolSolution? other)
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

        // Description counts as equal when both are null or both strings match ordinally.
        // IsScaffolding compares by value.
        return Id.Equals(other.Id) && Name.Equals(other.Name) && (Description == null && other.Description == null || Description != null &&
            Description.Equals(other.Description)) && (global::System.Object.Equals(IsScaffolding,
            other.IsScaffolding));
    }

    /// <inheritdoc />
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

        return Equals((GetSolutions_SolSolutions_SolSolution)obj);
    }


    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 5;

            hashCode ^= 397 * Id.GetHashCode();

            hashCode ^= 397 * Name.GetHashCode();

            // A null Description adds nothing to the hash.
            if (Description != null)
            {
                hashCode ^= 397 * Description.GetHashCode();
            }

            // bool.GetHashCode gives 1 for true and 0 for false, so a false flag contributes 0 and
            // leaves the hash unchanged.
            hashCode ^= 397 * IsScaffolding.GetHashCode();

            return hashCode;
        }
    }

}
