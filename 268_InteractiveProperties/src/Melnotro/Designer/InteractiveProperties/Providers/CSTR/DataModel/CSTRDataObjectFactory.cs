/*
 * Builds the data object for a constraint entity or an interactive process by looking up a
 * registered type by number and constructing it with the input and the shared helper. The
 * constructor sorts every resolved IDataObject into two maps keyed by ObjectId. The two Create
 * methods then only read these maps.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts;
using RT_InteractiveProcess;
using ConstraintsManager.Contracts.Integration.IPP;
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class CSTRDataObjectFactory convert external process or external objects into internal IP data objects
/// </summary>
internal class CSTRDataObjectFactory : ICstrDataObjectFactory
{
    private readonly IDataObjectHelper dataObjectHelper;
    private readonly Dictionary<int, Type> dataObjectRegisteredTypes = [];
    private readonly Dictionary<int, Type> processRegisteredTypes = [];

    public CSTRDataObjectFactory(IDependencyContainer dependencyContainer, IDataObjectHelper dataObjectHelper)
    {
        this.dataObjectHelper = dataObjectHelper;
        var dataObjects = dependencyContainer.ResolveAll<IDataObject>();
        foreach (var item in dataObjects)
        {
            switch (item.GetExternalObjectType())
            {
                // External objects of other domains are ignored, while process types are kept
                // whatever their domain.
                case ExternalObjectType.ExternalObject when item.GetDomain() == DataObjectDomain.CSTR:
                    // Dictionary.Add throws on a repeated key, so two types reporting the same
                    // ObjectId in one map stop construction.
                    dataObjectRegisteredTypes.Add(item.ObjectId, item.GetType());
                    break;
                case ExternalObjectType.ExternalProcess:
                    processRegisteredTypes.Add(item.ObjectId, item.GetType());
                    break;
            }
        }
    }

    public IDataObject CreateDataObjectFromExternalProcess(object externalProcess)
    {
        if (externalProcess is IInteractiveProcess interactiveProcess)
        {
            var processId = (int)interactiveProcess.GetState_ProcessId();
            if (processRegisteredTypes.TryGetValue(processId, out var type))
            {
                // The registered type needs a constructor taking the process and the helper, or
                // Activator throws; the result is null if the instance is not a BaseDataObject.
                return Activator.CreateInstance(type, externalProcess, dataObjectHelper) as BaseDataObject;
            }
        }

        return null;
    }

    public IDataObject CreateDataObjectFromExternalObject(object externalObject)
    {
        if (externalObject is IConstraintsManagerEntity cmEntity)
        {
            // For example, an entity type numbered 1 selects the type whose ObjectId is 1, as
            // ClearanceDataObject reports; unknown numbers and inputs of other types return null.
            var objectId = (int)cmEntity.GetEntityType();
            if (dataObjectRegisteredTypes.TryGetValue(objectId, out var type))
            {
                return Activator.CreateInstance(type, externalObject, dataObjectHelper) as BaseDataObject;
            }
        }

        return null;
    }
}
