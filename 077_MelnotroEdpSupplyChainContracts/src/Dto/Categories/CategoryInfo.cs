/*
 * Category identity built from an optional int Id, a Name and a Hierarchy. The constructors allow
 * Id or Hierarchy to be left out, which leaves them null.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

/// <summary>
/// Two categories are equal by Id when either one has an Id. Otherwise they are equal by Name
/// plus Hierarchy, compared ordinally.
/// </summary>
public class CategoryInfo : IEquatable<CategoryInfo>
{
    private readonly int? id;
    public int? Id => id;
    public string Name { get; }
    public string Hierarchy { get; }


    public CategoryInfo(int id, string name)
    {
        this.id = id;
        Name = name;
    }

    public CategoryInfo(int? id, string name, string hierarchy)
    {
        this.id = id;
        Name = name;
        Hierarchy = hierarchy;
    }

    public CategoryInfo(string name, string hierarchy)
    {
        id = null;
        Name = name;
        Hierarchy = hierarchy;
    }

    public CategoryInfo(string name)
    {
        id = null;
        Name = name;
    }

    public bool Equals(CategoryInfo other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // For example, Id 5 named A equals Id 5 named B, but Id 5 never equals an Id-less category
        // with the same Name.
        if (Id != null || other.Id != null)
        {
            return Id == other.Id;
        }

        return string.Equals(Name, other.Name, StringComparison.Ordinal) && string.Equals(Hierarchy, other.Hierarchy, StringComparison.Ordinal);
    }

    public override bool Equals(object obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        // Requires an exact type match, so an instance of a subclass never equals an instance of
        // the base class.
        if (obj.GetType() != GetType()) return false;
        return Equals((CategoryInfo)obj);
    }

    public override int GetHashCode()
    {
        // Hashes only Id or Name. Leaving Hierarchy out stays consistent, because categories that
        // are equal without an Id already share a Name, though same-named categories in different
        // hierarchies hash alike.
        if (Id != null)
        {
            return Id.GetHashCode();
        }

        return Name.GetHashCode();
    }
}
