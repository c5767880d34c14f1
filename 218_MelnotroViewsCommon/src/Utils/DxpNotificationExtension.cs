/*
 * Reflection helpers that report which exported INotification subtypes a notification implements,
 * by scanning assemblies for types assignable to a given base type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

using RT_ClientServerInterface;

namespace Melnotro.Views.Common.Utils
{
    public static class DxpNotificationExtension
    {
        private static readonly Type NotificationType = typeof(INotification);

        public static bool IsInstanceOfType<T>(this T notification, Type targetType) where T : class, INotification
        {
            // INotification itself is excluded because every notification would match it.
            return notification != null && targetType != null && targetType != NotificationType
                && targetType.IsInstanceOfType(notification);
        }

        private const string UnknowSubType = "Sub-type of INotification is not identified for: ";

        public static string SubTypeNames<T>(this T notification, Assembly asm) where T : class, INotification
        {
            if (notification == null)
            {
                return UnknowSubType + typeof(T)?.ToString();
            }

            // Types from INotification's own assembly are unioned with those from asm; when asm is
            // null both calls scan the same assembly and Union removes the duplicates.
            Type[] allSubTyps = CollectSubTypes<INotification>(null).Union(CollectSubTypes<INotification>(asm)).ToArray();

            System.Text.StringBuilder sb = new System.Text.StringBuilder(40);

            foreach (Type subType in allSubTyps)
            {
                if (notification.IsInstanceOfType<T>(subType))
                {
                    sb.Append(',').Append(subType.Name);
                }
            }

            // Names are appended as ",IA,IB", so the leading comma is dropped, giving "IA,IB".
            return sb.Length > 0 ? sb.ToString(1, sb.Length - 1) : UnknowSubType + notification.GetType().Name;
        }

        public static Type[] CollectSubTypes<T>(Assembly asm = null) where T : class
        {
            return CollectSubTypes<T>(null, asm);
        }

        public static Type[] CollectSubTypes<T>(this T @object, Assembly asm = null) where T : class
        {
            // A non-null object's runtime type becomes the base type, otherwise T, and its
            // assembly is used unless asm is given.
            Type specifiedType = (@object != null ? @object.GetType() : typeof(T));

            return (asm ?? specifiedType.Assembly).GetExportedTypes().Where(t => specifiedType.IsAssignableFrom(t)).ToArray();
        }
    }
}
