/*
 * Owns one ModelEditHandler built from the data provider and id generator. Every command executes
 * against that same handler, so the change queries and StoreChanges here all see what earlier
 * commands did to it.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Har.Base.Editor;
public class CommandsExecutor {

  ModelEditHandler ModelEditHandler { get; }

  public CommandsExecutor(IDataProvider dataProvider, IIdGenerator idGenerator) 
    => ModelEditHandler = new ModelEditHandler(dataProvider, idGenerator);

  public void ExecuteCommand(Command command) => command.Execute(ModelEditHandler);


  /// <summary>
  /// These pass the handler's lookup methods out as delegates, so callers can resolve ids to
  /// objects without holding the handler.
  /// </summary>
  public Func<Layer2Id, CoreCanvasObject?> GetAutoConnectorDataProvider() => ModelEditHandler.GetObjectR;
  public Func<Layer2Id, CoreNonCanvasObject?> GetAutoConnectorNonCanvasDataProvider() => ModelEditHandler.GetNonCanvasObjectR;
  public void StoreChanges(out bool anyChangesWereStored) => ModelEditHandler.StoreChanges(out anyChangesWereStored);

  public IEnumerable<ChangeData<T>> GetChanges<T>() where T : PlaceableObject
    => ModelEditHandler.GetChanges<T>();
  /// <summary>
  /// The filter goes straight to the handler and receives changes typed as PlaceableObject, not as
  /// T.
  /// </summary>
  public IEnumerable<ChangeData<T>> GetChanges<T>(Func<ChangeData<PlaceableObject>, bool> isChangeValid) where T : PlaceableObject
    => ModelEditHandler.GetChanges<T>(isChangeValid);
  public IEnumerable<ChangeData<T>> GetNonCanvasChanges<T>() where T : CoreNonCanvasObject
    => ModelEditHandler.GetNonCanvasChanges<T>();
}
