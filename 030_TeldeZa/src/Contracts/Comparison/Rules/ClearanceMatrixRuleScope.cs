/*
 * Names a clearance-matrix rule scope by item type and name, orders scopes with "All" first and
 * then by name, and treats two scopes as equal by name alone.
 */
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Contracts.Comparison.Rules
{
    public struct ClearanceMatrixRuleScope : IComparable<ClearanceMatrixRuleScope>
    {
        public string Name;
        public RT_PCB.TMatrixItemType Type;

        public override string ToString()
        {
            return (EdpHelper.GetMatrixItemTypeName(Type) + " \"" + Name + "\"").TrimStart();
        }

        public int CompareTo(ClearanceMatrixRuleScope other)
        {
            // "All" sorts before every other name; two "All" scopes fall through to the name
            // compare and give 0.
            if (IsAll() && !other.IsAll())
                return -1;

            if (!IsAll() && other.IsAll())
                return 1;

            return string.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Type is ignored, so scopes of different types with the same name count as equal.
        /// </summary>
        public bool IsEqual(ClearanceMatrixRuleScope other)
        {
            return string.Equals(Name, other.Name, StringComparison.InvariantCulture);
        }

        public bool IsAll()
        {
            return Name.Equals("All", StringComparison.Ordinal);
        }
    }
}
