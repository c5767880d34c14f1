/*
 * Holds the factory that wrapper classes such as ContainedObject call through Instance in
 * CreateImplementation, plus three services built from it. SetFactory must run before any wrapper
 * is constructed. It stores the factory, then rebuilds the compatibility, global-variables and
 * tools objects. The getters return what the last SetFactory produced, and null before the first
 * call.
 */
using System;
using DatamodelCompatibility_intf;
using NativeImplementationFactory_intf;

namespace Melnotro.Pcb.DataModel
{
    internal static class NativeImplementationFactory
    {
        public static INativeImplementationFactory Instance;

        static IDatamodelCompatibility dataModelCompatibility;
        static IGlobalVariables globalVariables;
        static ITools tools;

        public static void SetFactory(INativeImplementationFactory implementationFactory)
        {
            if (implementationFactory == null) throw new ArgumentNullException(nameof(implementationFactory));
            Instance = implementationFactory;
            // FactoryUpdated reads Instance, so the assignment must come first.
            FactoryUpdated();
        }

        private static void FactoryUpdated()
        {
            // A null result throws ArgumentNullException. Instance and any service already
            // replaced in an earlier step keep their new values.
            dataModelCompatibility = Instance.CreateDatamodelCompatibility();
            if (dataModelCompatibility == null) throw new ArgumentNullException(nameof(dataModelCompatibility));
            globalVariables = new Wrappers.Common.GlobalVariablesCache(Instance.CreateGlobalVariables());
            if (globalVariables == null) throw new ArgumentNullException(nameof(globalVariables));
            tools = Instance.CreateTools();
            if (tools == null) throw new ArgumentNullException(nameof(tools));
        }

        public static IDatamodelCompatibility GetDataModelCompatibility()
        {
            return dataModelCompatibility;
        }

        public static IGlobalVariables GetGlobalVariables()
        {
            return globalVariables;
        }

        public static ITools GetTools()
        {
            return tools;
        }
    }
}
