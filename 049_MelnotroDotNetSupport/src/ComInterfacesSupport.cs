/*
 * Builds, and caches per type, a comma-separated list of the GUIDs of the COM-visible,
 * IUnknown-based interfaces a type implements. Attributes are read as raw custom attribute data
 * instead of being instantiated: GetAttributeValue takes the single constructor argument and
 * HasAttributeValue compares it. GetInterfaceGuids is the only entry point and checks the shared
 * cache first.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Melnotro.DotNetSupport
{
    public static class ComInterfacesSupport
    {
        private static readonly ConcurrentDictionary<Type, String> guids = new ConcurrentDictionary<Type, String>();

        private static CustomAttributeData GetAtrributeData(Type type, Type attributeType)
        {
            return type.CustomAttributes.FirstOrDefault(attr => attr.AttributeType == attributeType);
        }

        private static Object GetAttributeValue(Type type, Type attributeType)
        {
            var attributeData = GetAtrributeData(type, attributeType);
            if (attributeData == null)
                return null;
            var constructorArguments = attributeData.ConstructorArguments;
            // An attribute with zero or several constructor arguments counts as absent, so the
            // comparison in HasAttributeValue fails.
            if (constructorArguments.Count != 1)
                return null;
            return constructorArguments[0].Value;
        }

        private static Boolean HasAttributeValue(Type type, Type attributeType, Object value)
        {
            return Object.Equals(GetAttributeValue(type, attributeType), value);
        }

        private static String GetImplementedInterfacesGuids(Type type)
        {
            var interfaces = type.GetInterfaces()
                .Where(intf => HasAttributeValue(intf, typeof(ComVisibleAttribute), true)
                               && HasAttributeValue(intf, typeof(InterfaceTypeAttribute), (Int32) ComInterfaceType.InterfaceIsIUnknown))
                .Select(intf => GetAttributeValue(intf, typeof(GuidAttribute)))
                .Where(intf => intf != null);
            // With two qualifying interfaces whose GUIDs are A and B, this gives "A,B". With none,
            // it gives an empty string, and that result is cached too.
            return String.Join(",", interfaces);
        }

        public static String GetInterfaceGuids(Type type)
        {
            string result;

            if (guids.TryGetValue(type, out result))
                return result;

            result = GetImplementedInterfacesGuids(type);
            // Concurrent first calls may each compute the list. TryAdd keeps the first result and
            // the rest return an equal string.
            guids.TryAdd(type, result);

            return result;
        }
    }
}
