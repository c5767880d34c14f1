/*
 * Maps logical design objects to adapters that expose them through the Rt_SystemDesign interfaces.
 * Callers use the GetAdapter extension, which creates an adapter on first request and stores it on
 * the object's Adapter property, so later requests return the same instance. CreateAdapter picks
 * the adapter class in two passes: first by type patterns for the connection, net and conflict
 * families, then by exact runtime type for everything else. Physical connections and conflicts
 * have their own dispatch helpers. An object whose type has no case throws
 * NotImplementedException.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal static class AdapterFactory
{
    /// <summary>
    /// The first switch matches by pattern, so any subclass of LogicalConnection,
    /// PhysicalConnection, BaseNet or ConflictBase lands in its branch. These four families are
    /// checked before the exact-type table.
    /// </summary>
    private static object CreateAdapter(BaseLogicalObject adaptedObject)
    {
        switch (adaptedObject)
        {
            case LogicalConnection logicalConnection:
                return new ConnectionAdapter(logicalConnection);
            case PhysicalConnection physicalConnection:
                return GetPhysicalConnectionAdapter(physicalConnection);
            case BaseNet baseNet:
                return new NetAdapter(baseNet);
            case ConflictBase conflict:
                return GetConflictAdapter(conflict);
        }
        // This switch tests the runtime type for equality instead of using type patterns. A
        // derived class such as CrimpFerruleComponent, which is also a Component, therefore
        // reaches its own adapter rather than ComponentAdapter, whatever the case order. It also
        // means a subclass not listed by its exact type falls to the default and throws.
        switch (adaptedObject.GetType())
        {
            case { } type when type == typeof(Parameter):
                return new ParameterAdapter((Parameter)adaptedObject);
            case { } type when type == typeof(Pin):
                return new PinAdapter((Pin)adaptedObject);
            case { } type when type == typeof(NoPin):
                return new NoPinAdapter((NoPin)adaptedObject);
            case { } type when type == typeof(Component):
                return new ComponentAdapter((Component)adaptedObject);
            case { } type when type == typeof(CrimpFerruleComponent):
                return new CrimpFerruleComponentAdapter((CrimpFerruleComponent)adaptedObject);
            case { } type when type == typeof(WireTerminationComponent):
                return new WireTerminationComponentAdapter((WireTerminationComponent)adaptedObject);
            case { } type when type == typeof(NoConnectTemporaryComponent):
                return new NoConnectTemporaryComponentAdapter((NoConnectTemporaryComponent)adaptedObject);
            case { } type when type == typeof(ModuleEntry):
                return new ModuleEntryAdapter((ModuleEntry)adaptedObject);
            case { } type when type == typeof(ConnectionEntry):
                return new ConnectionEntryAdapter((ConnectionEntry)adaptedObject);
            case { } type when type == typeof(FunctionalBlock):
                return new FunctionalBlockAdapter((FunctionalBlock)adaptedObject);
            case { } type when type == typeof(Module):
                return new ModuleAdapter((Module)adaptedObject);
            case { } type when type == typeof(LogicalDocument):
                return new LogicalDocumentAdapter((LogicalDocument)adaptedObject);
            case { } type when type == typeof(PlaceableComponent):
                return new PlaceableComponentAdapter((PlaceableComponent)adaptedObject);
            case { } type when type == typeof(VirtualModule):
                return new VirtualModuleAdapter((VirtualModule)adaptedObject);
            case { } type when type == typeof(HarnessDefinition):
                return new HarnessDefinitionAdapter((HarnessDefinition)adaptedObject);
            case { } type when type == typeof(EntryDefinition):
                return new EntryDefinitionAdapter((EntryDefinition)adaptedObject);
            case { } type when type == typeof(ComponentDefinition):
                return new ComponentDefinitionAdapter((ComponentDefinition)adaptedObject);
            case { } type when type == typeof(ConnectionEntriesConnectionDefinition):
                return new ConnectionEntriesConnectionDefinitionAdapter((ConnectionEntriesConnectionDefinition)adaptedObject);
            default:
                throw new System.NotImplementedException("CreateAdapter is not implemented for " + adaptedObject.GetType().FullName);
        }
    }

    /// <summary>
    /// Matching uses type patterns, so a subclass of Wire, InternalConnection or PinToPinConnection
    /// reaches the first case it fits. Pin-to-pin connections use the generic
    /// PhysicalConnectionAdapter rather than a dedicated class.
    /// </summary>
    private static object GetPhysicalConnectionAdapter(PhysicalConnection adaptedObject)
    {
        switch (adaptedObject)
        {
            case Wire wire:
                return new WireAdapter(wire);
            case InternalConnection internalConnection:
                return new InternalConnectionAdapter(internalConnection);
            case PinToPinConnection pinToPinConnection:
                return new PhysicalConnectionAdapter<PinToPinConnection>(pinToPinConnection);
        }

        throw new System.NotImplementedException($"{nameof(GetPhysicalConnectionAdapter)} is not implemented for {adaptedObject.GetType()}");
    }
    /// <summary>
    /// Only ConflictPinNetName has an adapter; any other conflict type throws.
    /// </summary>
    private static object GetConflictAdapter(ConflictBase adaptedObject)
    {
        switch (adaptedObject)
        {
            case ConflictPinNetName conflictPinNetName:
                return new ConflictPinNetNameAdapter(conflictPinNetName);
        }
        throw new System.NotImplementedException($"{nameof(GetConflictAdapter)} is not implemented for {adaptedObject.GetType()}");
    }
    

    /// <summary>
    /// A null object yields null. An object without an adapter gets one from CreateAdapter, and the
    /// stored adapter is then cast to T, which throws InvalidCastException if it does not implement
    /// T. Because the adapter is kept on the object, any state an adapter holds is shared by every
    /// caller.
    /// </summary>
    internal static T GetAdapter<T>(this BaseLogicalObject? adaptedObject) where T : class
    {
        if (adaptedObject == null) return default(T);
            
        if (adaptedObject.Adapter is null)
            adaptedObject.Adapter = CreateAdapter(adaptedObject);

        return (T)adaptedObject.Adapter;
    }
}
