/*
 * Executes commands against one ModelEditHandler built at construction and exposes that handler's
 * changes and object lookup. Callers run commands through ExecuteCommand, then call Finish to
 * store the changes or Clear to drop them. Change queries, GetDataProvider and GetObject all read
 * that same handler.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.Editor;

public class CommandExecutor : IObjectProvider
{
    private readonly ModelEditHandler editHandler;
    /// <summary>
    /// Delegate bound once to the handler's GetObjectR, so GetDataProviderMethod always hands out
    /// the same instance and IObjectProvider lookups go through it.
    /// </summary>
    private readonly Func<Layer2Id, CoreObject?> dataProviderMethod;

    public CommandExecutor(IDataProvider dataProvider, IIdGenerator idGenerator,
        Func<Layer2Id, bool> registerAutoConnectObject)
    {
        editHandler = new ModelEditHandler(dataProvider, idGenerator, registerAutoConnectObject);
        dataProviderMethod = editHandler.GetObjectR;
    }

    public void ExecuteCommand(Command command)
    {
        command.Execute(editHandler);
    }

    public void Finish()
    {
        editHandler.StoreChanges(false);
    }

    public IReadOnlyList<Layer2Id> Clear()
    {
        return editHandler.ClearChanges();
    }

    public IEnumerable<ChangeModel<SchematicObject>> GetChanges(Func<ChangeModel<SchematicObject>, bool> predicate)
    {
        return editHandler.GetChanges(predicate);
    }

    public IEnumerable<ChangeModel<SchematicObject>> GetChanges()
    {
        return editHandler.GetChanges();
    }

    public Func<Layer2Id, CoreObject?> GetDataProviderMethod()
    {
        return dataProviderMethod;
    }

    public IEnumerable<ChangeModel<T2>> GetChanges<T2>(Func<IChange, bool> predicate)
        where T2 : SchematicObject
    {
        return editHandler.GetChanges<T2>(predicate);
    }

    public IEnumerable<ChangeModel<T2>> GetChanges<T2>()
        where T2 : SchematicObject
    {
        return editHandler.GetChanges<T2>();
    }

    public IEnumerable<ChangeModel<SchematicObject>> GetChangesNoConvert<T2>() where T2 : SchematicObject
    {
        return editHandler.GetChangesNoConvert<T2>();
    }

    public IDataChangeProvider? GetDataProvider()
    {
        // Returns the handler itself as the IDataChangeProvider; although the return type is
        // nullable, it is never null here because the handler is set in the constructor.
        return editHandler;
    }

    CoreObject? IObjectProvider.GetObject(Layer2Id id)
    {
        // Explicit interface implementation, so GetObject is reachable only through an
        // IObjectProvider reference.
        return dataProviderMethod.Invoke(id);
    }
}
