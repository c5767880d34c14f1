/*
 * Wraps one page of part search results: the list of result nodes, the paging information and the
 * total number of matches, all fixed at construction. Equality compares the node lists element by
 * element in order through ComparisonHelper.SequenceEqual, and compares the page info and count
 * directly. GetHashCode folds in the same members.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class DesPartSearch_DesPartSearch_DesPartSearchConnection
    : IDesPartSearch_DesPartSearch_DesPartSearchConnection
    , IDesPartSearch_DesPartSearch
    , System.IEquatable<
        DesPartSearch_DesPartSearch_DesPartSearchConnection>
{
    public DesPartSearch_DesPartSearch_DesPartSearchConnection(
        global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes> nodes,
        IDesPartSearch_DesPartSearch_PageInfo pageInfo,
        int totalCount)
    {
        Nodes = nodes;
        PageInfo = pageInfo;
        TotalCount = totalCount;
    }

    public global::System.Collections.Generic.IReadOnlyList<IDesPartSearch_DesPartSearch_Nodes> Nodes { get; }

    public IDesPartSearch_DesPartSearch_PageInfo PageInfo { get; }

    public int TotalCount { get; }

    /// <summary>
    /// PageInfo is compared directly, so it must be non-null. An instance of a different runtime
    /// type is never equal, even with matching values.
    /// </summary>
    public virtual bool Equals(
        DesPartSearch_DesPartSearch_DesPartSearchConnection? other)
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

        return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Nodes, other.Nodes) &&
            PageInfo.Equals(other.PageInfo) &&
            TotalCount.Equals(other.TotalCount);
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

        return Equals((DesPartSearch_DesPartSearch_DesPartSearchConnection)obj);
    }

    /// <summary>
    /// Each node adds 397 times its hash by XOR, so the result does not depend on node order. That
    /// still fits Equals, because lists that are equal in order give the same XOR. A null Nodes
    /// list adds nothing.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (Nodes is not null)
            {
                foreach (var item in Nodes)
                {
                    hash ^= 397 * item.GetHashCode();
                }
            }

            hash ^= 397 * PageInfo.GetHashCode();
            hash ^= 397 * TotalCount.GetHashCode();

            return hash;
        }
    }
}
