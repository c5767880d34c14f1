/*
 * Holds one category of a local supply part: CategoryId, Name, ParentCategoryId and Path, stored
 * once and never changed. Equality and hashing both use all four strings. Two categories built
 * from separate objects compare equal when every value matches.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory
    : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory
    , IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category
    , System.IEquatable<
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory>
{
    public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory(
        string categoryId,
        string name,
        string parentCategoryId,
        string path)
    {
        CategoryId = categoryId;
        Name = name;
        ParentCategoryId = parentCategoryId;
        Path = path;
    }

    public string CategoryId { get; }

    public string Name { get; }

    public string ParentCategoryId { get; }

    public string Path { get; }

    /// <summary>
    /// All four strings are compared with ordinal string Equals and called directly, so each must
    /// be non-null. A subclass instance never equals a base instance, because the runtime types
    /// must be identical.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory? other)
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

        return CategoryId.Equals(other.CategoryId) &&
            Name.Equals(other.Name) &&
            ParentCategoryId.Equals(other.ParentCategoryId) &&
            Path.Equals(other.Path);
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

        return Equals((DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory)obj);
    }

    /// <summary>
    /// Each string adds 397 times its hash by XOR onto the starting 5. Every term is unconditional,
    /// so the strings must be non-null, and unchecked lets the multiplications wrap silently.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;
            hash ^= 397 * CategoryId.GetHashCode();
            hash ^= 397 * Name.GetHashCode();
            hash ^= 397 * ParentCategoryId.GetHashCode();
            hash ^= 397 * Path.GetHashCode();

            return hash;
        }
    }
}
