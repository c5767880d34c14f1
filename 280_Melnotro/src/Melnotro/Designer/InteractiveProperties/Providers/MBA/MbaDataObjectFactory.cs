/*
 * Turns external objects into data objects by kind number. The constructor resolves every
 * IDataObject from the container and files each instance's runtime type under its ObjectId in one
 * of two tables, one for MBA mateable models and one for interactive processes. The create methods
 * read the external object's kind as an int, look it up, and build a new instance by reflection.
 * They pass the external object and the shared helper to it. An unknown kind or an object of the
 * wrong interface yields null.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts;
using System;
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.DataModel;
using RT_InteractiveProcess;
using RT_MBA.DataModel;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA
{
    class MbaDataObjectFactory : IMbaDataObjectFactory
    {
        private readonly IDataObjectHelper dataObjectHelper;
        /// <summary>
        /// Keyed by ObjectId; only MBA-domain mateable-model types are stored.
        /// </summary>
        private readonly Dictionary<int, Type> dataObjectRegisteredTypes = new();
        private readonly Dictionary<int, Type> processRegisteredTypes = new();

        public MbaDataObjectFactory(IDependencyContainer dependencyContainer, IDataObjectHelper dataObjectHelper)
        {
            this.dataObjectHelper = dataObjectHelper;

            var builtinDataObjects = dependencyContainer.ResolveAll<IDataObject>();
            foreach (var dataObject in builtinDataObjects)
            {
                switch (dataObject.GetExternalObjectType())
                {
                    // Dictionary.Add throws on a repeated key, so two types with the same ObjectId
                    // make the constructor fail. Other external types match no case and are
                    // ignored.
                    case ExternalObjectType.MateableModel:
						{
							if (dataObject.GetDomain() != DataObjectDomain.MBA)
							{
								// Inside the switch this continues the foreach, so a model from
								// another domain is skipped.
								continue;
							}

							dataObjectRegisteredTypes.Add(dataObject.ObjectId, dataObject.GetType());
							break;
						}
                    // Process types are stored without a domain check.
                    case ExternalObjectType.InteractiveProcess:
                        {
                            processRegisteredTypes.Add(dataObject.ObjectId, dataObject.GetType());
                            break;
                        }
                }
            }
        }

        public IDataObject? CreateDataObjectFromExternalProcess(object externalProcess)
        {
            if (externalProcess is IInteractiveProcess process)
            {
                var kind = (int)process.GetState_ProcessId();
                if (processRegisteredTypes.TryGetValue(kind, out var type))
                {
                    // A registered type without a constructor that takes these two arguments makes
                    // this throw. A type that does not derive from BaseDataObject comes back as
                    // null.
                    return Activator.CreateInstance(type, externalProcess, dataObjectHelper) as BaseDataObject;
                }
            }

            return null;
        }

        public IDataObject? CreateDataObjectFromExternalObject(object externalObject)
        {
            if (externalObject is IMBA_CoreObjectDataModel core)
            {
                var kind = (int)core.GetObjectKind();
                if (dataObjectRegisteredTypes.TryGetValue(kind, out var type))
                {
                    // For example, a core object whose kind casts to 17 maps to MbaMateDataObject
                    // and is built through its (IMBA_Mate, IDataObjectHelper) constructor.
                    return Activator.CreateInstance(type, externalObject as IMBA_Mate, dataObjectHelper) as BaseDataObject;
                }
            }

            return null;
        }
    }
}
