using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Model
{
    /// <summary>
    /// Represents a path of harness entry names/types (pairs). This path represents the chain of harness connectors that a signal hops when passing different sheets.
    /// </summary>
    public class HarnessEntriesPath : IEquatable<HarnessEntriesPath>
    {
        /// <summary>
        /// Instances are immutable: Pop and TryPush return new paths, so the shared Empty instance
        /// is never altered.
        /// </summary>
        public static readonly HarnessEntriesPath Empty = new HarnessEntriesPath();

        private readonly List<string> harnessEntries;
        private readonly List<string> harnessTypes;
        private readonly int hashCodeValue;

        private HarnessEntriesPath()
            : this(new List<string>(), new List<string>())
        { }

        /// <summary>
        /// The inputs are copied into new lists, so later changes to the caller's sequences do not
        /// affect this path or its cached hash.
        /// </summary>
        public HarnessEntriesPath(IEnumerable<string> harnessEntries, IEnumerable<string> harnessTypes)
            : this(new List<string>(harnessEntries), new List<string>(harnessTypes))
        { }

        private HarnessEntriesPath(List<string> harnessEntries, List<string> harnessTypes)
        {
            // Entries and types are parallel lists; index i of one pairs with index i of the
            // other.
            if (harnessEntries.Count != harnessTypes.Count)
            {
                throw new ArgumentException("HarnessEntriesPath can't be created using HarnessEntries' & HarnessTypes' lists of a different size.");
            }
            this.harnessEntries = harnessEntries;
            this.harnessTypes = harnessTypes;
            // The hash is computed once; this is only correct because the lists are never changed
            // after construction.
            this.hashCodeValue = CalculateHashCode();
        }

        /// <summary>
        /// Retrieves the number of harness connector entries inside this path.
        /// </summary>
        public int Count
        {
            get { return harnessEntries.Count; }
        }

        /// <summary>
        /// Returns <see langword="true"/> if this path is empty.
        /// </summary>
        public bool IsEmpty()
        {
            return Count == 0;
        }

        /// <summary>
        /// Returns the top element in this path without removing it. Throws if the path is empty.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if this path is empty.</exception>
        public string Peek()
        {
            if (Count == 0)
            {
                throw new InvalidOperationException("HarnessEntriesPath is empty.");
            }

            // The top of the path is the last element added.
            return harnessEntries[Count - 1];
        }

        /// <summary>
        /// Returns a copy of this path with its top element removed. Throws if the path is empty.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if this path is empty.</exception>
        public HarnessEntriesPath Pop()
        {
            if (Count == 0)
            {
                throw new InvalidOperationException("HarnessEntriesPath is empty.");
            }

            return new HarnessEntriesPath(harnessEntries.GetRange(0, Count - 1),
                                          harnessTypes.GetRange(0, Count - 1));
        }

        /// <summary>
        /// Attempts to push a new harness entry into this path. Fails and returns false if the newly specified entry has already been pushed.
        /// </summary>
        /// <param name="harnessEntry">New harness entry name.</param>
        /// <param name="harnessType">New harness entry type.</param>
        /// <param name="harnessEntriesPath">Retrieves a copy of this path with the newly specified harness entry in the top.</param>
        public bool TryPush(string harnessEntry, string harnessType, out HarnessEntriesPath harnessEntriesPath)
        {
            for (int i = 0; i < Count; i++)
            {
                // A hop is rejected only when both the entry name and the type match an existing
                // pair, ignoring case; this stops a path from looping back through the same
                // connector.
                if (string.Equals(harnessEntry, harnessEntries[i], StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(harnessType, harnessTypes[i], StringComparison.OrdinalIgnoreCase))
                {
                    harnessEntriesPath = null;
                    return false;
                }
            }

            harnessEntriesPath = new HarnessEntriesPath(new List<string>(harnessEntries) { harnessEntry },
                                                        new List<string>(harnessTypes) { harnessType });

            return true;
        }

        public string this[int i]
        {
            get { return harnessEntries[i]; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HarnessEntriesPath);
        }

        public bool Equals(HarnessEntriesPath other)
        {
            // Types are ignored here, so two paths with the same entries but different types are
            // equal; the hash also uses only entries, which keeps it consistent with this.
            return other != null &&
                   harnessEntries.SequenceEqual(other.harnessEntries, StringComparer.OrdinalIgnoreCase);
        }

        private int CalculateHashCode()
        {
            int hashCode = 19;
            foreach (var item in this.harnessEntries)
            {
                // This is an order-sensitive hash: for one entry it is 19*31 + h(entry), and
                // integer overflow wraps without error.
                hashCode = hashCode * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(item);
            }
            return hashCode;
        }

        public override int GetHashCode()
        {
            return hashCodeValue;
        }
    }
}
