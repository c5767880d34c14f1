/*
 * Represents one result node of the part search, which is the element type of the connection's
 * Nodes list. It carries an optional LocalSupplyPart, an optional CustomPart, and the Mpn,
 * manufacturer name, description, id and image URL. The nested parts are held through interfaces,
 * such as those implemented by the two provider-part classes, and are compared through their own
 * Equals. All values are fixed at construction.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_Nodes_DesPart
    : IDesPartSearch_DesPartSearch_Nodes_DesPart
    , IDesPartSearch_DesPartSearch_Nodes
    , System.IEquatable<
        DesPartSearch_DesPartSearch_Nodes_DesPart>
{
    public DesPartSearch_DesPartSearch_Nodes_DesPart(
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart localSupplyPart,
        IDesPartSearch_DesPartSearch_Nodes_CustomPart customPart,
        string mpn,
        string manufacturerName,
        string description,
        string id,
        global::System.Uri imageUrl)
    {
        LocalSupplyPart = localSupplyPart;
        CustomPart = customPart;
        Mpn = mpn;
        ManufacturerName = manufacturerName;
        Description = description;
        Id = id;
        ImageUrl = imageUrl;
    }

    public IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart LocalSupplyPart { get; }

    public IDesPartSearch_DesPartSearch_Nodes_CustomPart CustomPart { get; }

    public string Mpn { get; }

    public string ManufacturerName { get; }

    public string Description { get; }

    public string Id { get; }

    public global::System.Uri ImageUrl { get; }

    /// <summary>
    /// LocalSupplyPart, CustomPart and ImageUrl may be null and then match only another null. The
    /// four strings are compared directly and must be non-null. Nested parts compare through their
    /// own Equals, so two nodes built from separate objects holding equal values are equal.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_Nodes_DesPart? other)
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

        return (LocalSupplyPart is null
                ? other.LocalSupplyPart is null
                : LocalSupplyPart.Equals(other.LocalSupplyPart)) &&
            (CustomPart is null
                ? other.CustomPart is null
                : CustomPart.Equals(other.CustomPart)) &&
            Mpn.Equals(other.Mpn) &&
            ManufacturerName.Equals(other.ManufacturerName) &&
            Description.Equals(other.Description) &&
            Id.Equals(other.Id) &&
            (ImageUrl is null
                ? other.ImageUrl is null
                : ImageUrl.Equals(other.ImageUrl));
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_DesPart)obj);
    }

    /// <summary>
    /// Follows the same null rules as Equals. A null nested part or a null ImageUrl is skipped, and
    /// each present member adds 397 times its hash by XOR. A node with both nested parts and
    /// ImageUrl null hashes to 5 XOR the four string terms.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (LocalSupplyPart is not null)
            {
                hash ^= 397 * LocalSupplyPart.GetHashCode();
            }

            if (CustomPart is not null)
            {
                hash ^= 397 * CustomPart.GetHashCode();
            }

            hash ^= 397 * Mpn.GetHashCode();
            hash ^= 397 * ManufacturerName.GetHashCode();
            hash ^= 397 * Description.GetHashCode();
            hash ^= 397 * Id.GetHashCode();

            if (ImageUrl is not null)
            {
                hash ^= 397 * ImageUrl.GetHashCode();
            }

            return hash;
        }
    }
}
