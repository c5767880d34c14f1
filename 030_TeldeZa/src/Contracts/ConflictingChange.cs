/*
 * Pairs the local ("mine") and remote ("theirs") versions of one conflicting difference and
 * records which version, if any, was accepted. Resolution state lives only in resolvedChange: each
 * ResolveUsing method stores one side through SetResolved, and IsResolved only tests that field
 * for null.
 */
using RT_Comparison.Interfaces;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts
{
    public class ConflictingChange : ICMP_ConflictingChange
    {
        private ICMP_ObjectDifference mineChange;
        private ICMP_ObjectDifference theirChange;
        private ICMP_ObjectDifference? resolvedChange;


        public ConflictingChange(ICMP_ObjectDifference mineChange, ICMP_ObjectDifference theirChange)
        {
            this.mineChange = mineChange;
            this.theirChange = theirChange;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference GetMine()
        {
            return mineChange;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference GetTheirs()
        {
            return theirChange;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference? GetResolved()
        {
            return resolvedChange;
        }

        public void SetResolved([In][MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference? argChangeToAccept)
        {
            // Accepts any difference, not only mine or theirs, and passing null makes the conflict
            // unresolved again.
            resolvedChange = argChangeToAccept;
        }

        public void ResolveUsingMine()
        {
            SetResolved(mineChange);
        }

        public void ResolveUsingTheirs()
        {
            SetResolved(theirChange);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool IsResolved()
        {
            return GetResolved() != null;
        }

        public override string ToString()
        {
            // Uses each difference's own ToString; an unresolved conflict prints Resolved ""
            // because interpolation writes null as empty.
            return $"Mine \"{mineChange}\" Theirs \"{theirChange}\" Resolved \"{resolvedChange}\"";
        }
    }
}
