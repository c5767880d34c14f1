// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DevExpress.Xpf.Core.Native {
    public static class ModuleBuilderExtensions {
        static readonly object sync = new object();
        static ModuleBuilder moduleBuilder;
        /// <summary>
        /// The one dynamic module in which callers emit their types at run time (the type only
        /// selects the call; every type gets the same module).
        /// </summary>
        public static ModuleBuilder GetModuleBuilder(this Type type) {
            lock(sync) {
                if(moduleBuilder == null) {
                    var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("DevExpress.DynamicTypes"), AssemblyBuilderAccess.Run);
                    moduleBuilder = assembly.DefineDynamicModule("DevExpress.DynamicTypes");
                }
                return moduleBuilder;
            }
        }
    }
}
