/*
 * Extension helpers that find the entries a component's pins are linked to through its owner's
 * entry-pin map, and join component designators or comments into one delimited string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    using Implementation.Components;
    using Implementation.Entries;

    /// <summary>
    /// Methods extending device instance.
    /// </summary>
    internal static class ComponentHelper
    {
        /// <summary>
        /// Gets an entry pin map of the component.
        /// </summary>
        internal static IEntryPinMap GetEntryPinMap(this Component component)
        {
            // A null owner gives null; an owner that does not implement IEntryPinMapHolder makes
            // the cast throw.
            return ((IEntryPinMapHolder)component.Owner)?.EntryPinMap;
        }
        
        internal static IEnumerable<BaseEntry> GetEntries(this Component component)
        {
            // Falls back to an empty sequence when there is no map, so callers get a sequence
            // rather than null.
            return component.GetEntryPinMap()?.GetComponentEntries(component) ?? Enumerable.Empty<BaseEntry>();
        }

        /// <summary>
        /// Gets distinct entries that connected to the component.
        /// </summary>
        internal static IEnumerable<BaseEntry> GetComponentEntries(this IEntryPinMap entryPinMap, Component component)
        {
            // Deferred: the lookups run on enumeration, pins without an entry are dropped, and an
            // entry shared by several pins appears once.
            return component.Pins
                .Select(pin => entryPinMap.GetPinEntry(pin))
                .Where(entry => entry != null)
                .Distinct();
        }

        static string GetComponentsProperties(
            IEnumerable<Component> components,
            Func<Component, string> getPropertyValue,
            Func<Component, string> getPrefix,
            string delimiter,
            bool distinct)
        {
            string result = string.Empty;
            var duplicates = distinct ? new HashSet<string>() : null;
            foreach (var component in components)
            {
                var value = getPropertyValue(component);
                if (getPrefix != null)
                {
                    value = getPrefix(component) + value;
                }

                // Deduplication compares the prefixed value, so equal comments under different
                // prefixes are both kept.
                if (duplicates != null && !duplicates.Add(value))
                {
                    continue;
                }

                // The delimiter is followed by a space, so "R1", "R2" gives "R1, R2". While the
                // result is still empty or null, the next value replaces it, so leading empty
                // values leave no delimiter behind. If the only value is null, null is returned.
                result = string.IsNullOrEmpty(result)
                    ? value
                    : result + delimiter + ' ' + value;
            }

            return result;
        }

        internal static string GetComponentsDesignators(
            this IEnumerable<Component> components,
            Func<Component, string> getPrefix = null)
        {
            return GetComponentsProperties(
                components,
                component => component.Designator,
                getPrefix,
                ",",
                false);
        }

        internal static string GetComponentsComments(
            this IEnumerable<Component> components,
            Func<Component, string> getPrefix = null)
        {
            return GetComponentsProperties(
                components,
                component => component.Comment,
                getPrefix,
                ";",
                true);
        }
    }
}
