/*
 * Finds a name that a uniqueness predicate accepts by appending increasing numbers to a desired
 * name. It works either through a static call or through an instance that holds the predicate.
 */
using System;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class NameUniqueness
    {
        readonly Func<string, bool> isUnique;

        public NameUniqueness(Func<string, bool> isUnique)
        {
            this.isUnique = isUnique;
        }

        public static string Ensure(string desiredName, Func<string, bool> isUnique, int? desiredSuffix = null)
        {
            string name = desiredName;
            if (desiredSuffix != null)
                name = $"{name} {desiredSuffix.Value}";

            int i = desiredSuffix ?? 0;

            // Loops until the predicate accepts a name. "Item" with suffix 3 tries "Item 3", then
            // "Item 4"; with no suffix it tries "Item", "Item 1", "Item 2".
            while (!isUnique(name))
            {
                i++;
                name = $"{desiredName} {i}";
            }
            return name;
        }

        public string Ensure(string desiredName, int? desiredSuffix = null)
        {
            return Ensure(desiredName, isUnique, desiredSuffix);
        }

        public bool IsSatisfiedFor(string name)
        {
            return isUnique(name);
        }
    }
}
