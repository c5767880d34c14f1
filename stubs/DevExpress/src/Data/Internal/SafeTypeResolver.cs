// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Reflection;

namespace DevExpress.Data.Internal {
    public static class SafeTypeResolver {
        /// <summary>The named type of the assembly, or null when either is missing.</summary>
        public static Type GetKnownType(Assembly assembly, string typeName) {
            if(assembly == null || string.IsNullOrEmpty(typeName))
                return null;
            try {
                return assembly.GetType(typeName, false);
            } catch(Exception) {
                return null;
            }
        }
    }
}
