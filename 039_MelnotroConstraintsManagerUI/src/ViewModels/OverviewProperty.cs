/*
 * Finds the public instance properties of a type that carry OverviewPropertyAttribute and returns
 * them as title, order and property entries sorted by Order. Each non-empty result is cached per
 * type in a static dictionary shared by all callers. OverviewPropertyInfo is the immutable holder
 * for one entry.
 */
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System;
using System.Collections;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    internal class OverviewPropertyManager
    {
        /// <summary>
        /// Keyed by the inspected type; holds only lists with at least one marked property.
        /// </summary>
        private static readonly Dictionary<Type, List<OverviewPropertyInfo>> propertyInfos =
            new Dictionary<Type, List<OverviewPropertyInfo>>();

        private static readonly object syncRoot = new();

        /// <summary>
        /// Returns the cached list when present. Otherwise it scans the type; when nothing is
        /// marked it returns null and caches nothing, so such a type is scanned again on every
        /// call.
        /// </summary>
        public static ICollection<OverviewPropertyInfo> GetPropertiesOverview(Type type)
        {
            if (propertyInfos.TryGetValue(type, out var properties))
            {
                return properties;
            }

            lock (syncRoot)
            {
                var markedProperties = new List<OverviewPropertyInfo>();
                var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                foreach (var prop in props)
                {
                    // Inherited attributes are ignored (inherit: false), and only the first
                    // matching attribute on a property is used.
                    var attr = prop.GetCustomAttributes(typeof(OverviewPropertyAttribute), false).FirstOrDefault() as OverviewPropertyAttribute;
                    if (attr != null)
                    {
                        markedProperties.Add(new OverviewPropertyInfo(attr.Title, attr.Order, prop));
                    }
                }

                if (markedProperties.Any())
                {
                    // OrderBy is stable. For example, orders 2, 1, 1 become 1, 1, 2, and the two
                    // order-1 properties keep the order GetProperties returned them in.
                    properties = markedProperties.OrderBy(i => i.Order).ToList();
                    propertyInfos[type] = properties;
                }
            }

            return properties;
        }
    }

    internal class OverviewPropertyInfo
    {
        public OverviewPropertyInfo(string title, int order, PropertyInfo property)
        {
            Title = title;
            Order = order;
            Property = property;
        }

        public string Title { get; }

        public int Order { get; }

        public PropertyInfo Property { get; }
    }
}
