// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Linq;
using DevExpress.Xpf.Core.ReflectionExtensions.Attributes;
using DevExpress.Xpf.Core.ReflectionExtensions.Internal;

namespace DevExpress.Xpf.Core.ReflectionExtensions {
    /// <summary>What every wrapper made by Wrap also is: the object it wraps.</summary>
    public interface IReflectionHelperInterfaceWrapper {
        object Source { get; }
    }

    public static class ReflectionHelperExtensions {
        /// <summary>
        /// The object seen through the wrapper interface T: each member of T reaches the object's
        /// member of the same name (see the attributes). Null for null, and for an object that is
        /// not of T's AssignableFrom type. A wrapper given in is unwrapped first.
        /// </summary>
        public static T Wrap<T>(this object source) where T : class {
            if(source is IReflectionHelperInterfaceWrapper wrapper)
                source = wrapper.Source;
            if(source == null)
                return null;
            var assignableFrom = (AssignableFromAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(AssignableFromAttribute));
            if(assignableFrom != null && !IsOfType(source.GetType(), assignableFrom.TypeName))
                return null;
            return (T)new InterfaceWrapperProxy(typeof(T), source).GetTransparentProxy();
        }
        static bool IsOfType(Type type, string typeName) {
            for(var t = type; t != null; t = t.BaseType)
                if(t.FullName == typeName)
                    return true;
            return type.GetInterfaces().Any(x => x.FullName == typeName);
        }
    }
}
