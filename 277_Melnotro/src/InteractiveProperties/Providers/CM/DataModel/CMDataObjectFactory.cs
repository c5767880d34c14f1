/*
 * Builds CM data objects for external processes and Constraints Manager entities. It looks up a
 * runtime type under an integer key and constructs that type with the external object and the
 * shared helper. The constructor resolves every IDataObject from the container once and sorts them
 * into two tables, so the factory reflects only what was registered when it was built. The create
 * methods only read those tables. Both return null when the input is not the expected interface or
 * its key has no registered type.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace InteractiveProperties.Providers.CM.DataModel
{
    using System;
    using System.Collections.Generic;

    using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
    using InteractiveProperties.Providers.CM.DataModel.Contracts;

    using RT_InteractiveProcess;

    internal class CMDataObjectFactory : ICmDataObjectFactory
    {
        /// <summary>
        /// Passed as the second constructor argument to every data object this factory creates.
        /// </summary>
        private readonly IDataObjectHelper dataObjectHelper;

        private readonly Dictionary<int, Type> dataObjectRegisteredTypes = new Dictionary<int, Type>();

        private readonly Dictionary<int, Type> processRegisteredTypes = new Dictionary<int, Type>();

        public CMDataObjectFactory(
            IDependencyContainer dependencyContainer,
            IDataObjectHelper dataObjectHelper)
        {
            this.dataObjectHelper = dataObjectHelper;

            // These resolved instances are used only to read each one's key and runtime type; the
            // objects handed out later are new instances of those types.
            var dataObjects = dependencyContainer.ResolveAll<IDataObject>();
            foreach (var dataObject in dataObjects)
            {
                var t = dataObject.GetExternalObjectType();

                switch (t)
                {
                    case ExternalObjectType.Object:
                        // Object-type data objects of any other domain are skipped, and types
                        // reporting neither Object nor Process fall through the switch
                        // unregistered.
                        if (dataObject.GetDomain() != DataObjectDomain.DesignSpaceRules)
                            continue;

                        // Dictionary.Add throws on a repeated key, so two data objects sharing an
                        // ObjectId within one table stop construction.
                        this.dataObjectRegisteredTypes.Add(dataObject.ObjectId, dataObject.GetType());
                        break;

                    case ExternalObjectType.Process:
                        this.processRegisteredTypes.Add(dataObject.ObjectId, dataObject.GetType());
                        break;
                }
            }
        }

        public IDataObject CreateDataObjectFromExternalProcess(object externalProcess)
        {
            IInteractiveProcess interactiveProcess = externalProcess as IInteractiveProcess;
            if (interactiveProcess != null)
            {
                var processId = (int)interactiveProcess.GetState_ProcessId();

                // The registered type needs a public constructor taking (external object, helper);
                // the result is null if the new instance is not a BaseDataObject.
                if (this.processRegisteredTypes.TryGetValue(processId, out var type))
                    return Activator.CreateInstance(type, externalProcess, this.dataObjectHelper) as BaseDataObject;
            }

            return null;
        }

        public IDataObject CreateDataObjectFromExternalObject(object externalObject)
        {
            var externalEntity = externalObject as IConstraintsManagerEntity;
            if (externalEntity != null)
            {
                // The entity type is cast to int to match ObjectId; for example, an entity whose
                // type casts to 3 yields AdvancedDataObject when that type was registered under 3.
                var entityType = (int)externalEntity.GetEntityType();

                if (this.dataObjectRegisteredTypes.TryGetValue(entityType, out var type))
                    return Activator.CreateInstance(type, externalObject, this.dataObjectHelper) as BaseDataObject;
            }

            return null;
        }
    }
}
