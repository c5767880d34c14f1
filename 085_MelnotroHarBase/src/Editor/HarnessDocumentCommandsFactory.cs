/*
 * Builds editing commands for a harness document. A subclass supplies delegate tables that map
 * object types to delete, connect and disconnect command creators, while add commands and
 * non-canvas deletes are constructed directly. A lookup that misses on the exact type climbs the
 * base-type chain, so a creator registered for a base class also serves its subclasses. Connect
 * lookups accept the two types in either order. The Type-based public overloads return null for
 * types outside the expected hierarchy, and every lookup returns null when no creator matches.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor.Commands;

namespace Melnotro.Har.Base.Editor;

public abstract class HarnessDocumentCommandsFactory
{
  // Context of this repository:
  // we have different commands for the same type of object (for example, different commands for SchDocument and PcbDocument).
  // Therefore, we need to provide the same command object to be executed in a different context.
  // We store Func that returns the appropriate implementation instead of storing this Command itself.
  private readonly IReadOnlyDictionary<Type, Func<Layer2Id, DeleteObjectCommand>> deleteObjectCommandsCreators;
  /// <summary>
  /// Keys are ordered type pairs, but lookups also try the reversed pair, so each pair needs to be
  /// registered in only one order.
  /// </summary>
  private readonly IReadOnlyDictionary<(Type, Type), Func<Layer2Id, Layer2Id, bool, ConnectObjectsCommand>> connectObjectsCommandsCreators;
  private readonly IReadOnlyDictionary<Type, Func<Layer2Id, DisconnectObjectCommand>> disconnectObjectCommandsCreators;

  /// <summary>
  /// The tables are stored as given, so the subclass decides which types get commands.
  /// </summary>
  protected HarnessDocumentCommandsFactory(IReadOnlyDictionary<Type, Func<Layer2Id, DeleteObjectCommand>> deleteObjectCommandsCreators,
             IReadOnlyDictionary<(Type, Type), Func<Layer2Id, Layer2Id, bool, ConnectObjectsCommand>> connectObjectsCommandsCreators,
             IReadOnlyDictionary<Type, Func<Layer2Id, DisconnectObjectCommand>> disconnectObjectCommandsCreators)
  {
    this.deleteObjectCommandsCreators = deleteObjectCommandsCreators;
    this.connectObjectsCommandsCreators = connectObjectsCommandsCreators;
    this.disconnectObjectCommandsCreators = disconnectObjectCommandsCreators;
  }

  #region AddObjectCommand
  public AddObjectCommand GetAddObjectCommand(PlaceableObject obj) => new AddObjectCommand(obj);
  public AddNonCanvasObjectCommand GetAddNonCanvasObjectCommand(CoreNonCanvasObject obj) => new AddNonCanvasObjectCommand(obj);
  #endregion

  #region DeleteObjectCommand
  public DeleteObjectCommand? GetDeleteObjectCommand<T>(Layer2Id objectId) where T : PlaceableObject
    => GetDeleteObjectCommandInternal(typeof(T), objectId);

  /// <summary>
  /// IsSubclassOf is false for PlaceableObject itself, so this overload returns null for that exact
  /// type, while the generic overload would still look it up.
  /// </summary>
  public DeleteObjectCommand? GetDeleteObjectCommand(Type objectType, Layer2Id objectId)
  {
    if (!objectType.IsSubclassOf(typeof(PlaceableObject)))
      return null;

    return GetDeleteObjectCommandInternal(objectType, objectId);
  }

  /// <summary>
  /// The null-conditional invoke yields null when no creator is found anywhere up the type chain.
  /// </summary>
  private DeleteObjectCommand? GetDeleteObjectCommandInternal(Type objectType, Layer2Id objectId)
    => GetCommandCreator(objectType, deleteObjectCommandsCreators)?.Invoke(objectId);

  /// <summary>
  /// Recursively tries the type, then its base, and so on. For example, with a creator registered
  /// only for B and D derived from B, a lookup for D misses and then finds B's creator. The walk
  /// ends with null once it passes object, whose BaseType is null.
  /// </summary>
  private T? GetCommandCreator<T>(Type objectType, IReadOnlyDictionary<Type, T> commandsCreators) where T : class 
  {
    if (!commandsCreators.TryGetValue(objectType, out var commandCreator))
    {
      var baseType = objectType.BaseType;
      if (baseType is null)
        return null;

      commandCreator = GetCommandCreator(baseType, commandsCreators);
    }

    return commandCreator;
  }

  /// <summary>
  /// Needs no registered creator and always builds a new command.
  /// </summary>
  public DeleteNonCanvasObjectCommand? GetDeleteNonCanvasObjectCommand(Layer2Id objectId) => new(objectId);
  #endregion

  #region ConnectObjectsCommand
  public ConnectObjectsCommand? GetConnectObjectsCommand<T1, T2> (Layer2Id object1Id, Layer2Id object2Id, bool isProcessedConnection = false) 
      where T1 : CoreCanvasObject
      where T2 : CoreCanvasObject
  {
    return GetConnectObjectsCommandInternal(typeof(T1), object1Id, typeof(T2), object2Id, isProcessedConnection);
  }

  public ConnectObjectsCommand? GetConnectObjectsCommand(Type object1Type, Layer2Id object1Id, Type object2Type, Layer2Id object2Id, bool isProcessedConnection)
  {
    // Both types must strictly derive from CoreCanvasObject, or no command is made.
    if (!object1Type.IsSubclassOf(typeof(CoreCanvasObject)) || !object2Type.IsSubclassOf(typeof(CoreCanvasObject)))
      return null;

    return GetConnectObjectsCommandInternal(object1Type, object1Id, object2Type, object2Id, isProcessedConnection);
  }

  /// <summary>
  /// The pair is tried first as given. If that fails, it is tried reversed, and the ids are swapped
  /// as well, so the creator always gets them in its registered order. For example, with only (A,
  /// B) registered, a call with (B b, A a) invokes creator(a, b).
  /// </summary>
  private ConnectObjectsCommand? GetConnectObjectsCommandInternal(Type object1Type, Layer2Id object1Id, Type object2Type, Layer2Id object2Id, bool isProcessedConnection)
  {
    var commandCreator = GetConnectObjectsCommandCreator(object1Type, object2Type);
    if (commandCreator != null)
      return commandCreator(object1Id, object2Id, isProcessedConnection);

    commandCreator = GetConnectObjectsCommandCreator(object2Type, object1Type);
    if (commandCreator == null)
      return null;

    return commandCreator(object2Id, object1Id, isProcessedConnection);
  }

  /// <summary>
  /// On a miss, the first type's base is tried before the second type's base, and neither side
  /// climbs past a type whose base is Design.CoreObject. Example: A1 : A0 : CoreObject, B1 : B0 :
  /// CoreObject, registered (A0, B0). The lookup (A1, B1) misses and tries (A0, B1), which misses.
  /// A0 cannot climb further, so it tries (A0, B0), which hits.
  /// </summary>
  private Func<Layer2Id, Layer2Id, bool, ConnectObjectsCommand>? GetConnectObjectsCommandCreator(Type object1Type, Type object2Type)
  {
    if (!connectObjectsCommandsCreators.TryGetValue((object1Type, object2Type), out var commandCreator))
    {
      if(object1Type.BaseType != typeof(Design.CoreObject))
        commandCreator = GetConnectObjectsCommandCreator(object1Type.BaseType!, object2Type);

      if(commandCreator == null && object2Type.BaseType != typeof(Design.CoreObject))
        commandCreator = GetConnectObjectsCommandCreator(object1Type, object2Type.BaseType!);
    }

    return commandCreator;
  }
  #endregion

  #region DisconnectObjectCommand

  public DisconnectObjectCommand? GetDisconnectObjectCommand<T>(Layer2Id objectId) where T : CoreCanvasObject
    => GetDisconnectObjectCommandInternal(typeof(T), objectId);

  /// <summary>
  /// As with delete, the type must strictly derive from CoreCanvasObject, so CoreCanvasObject
  /// itself gets null.
  /// </summary>
  public DisconnectObjectCommand? GetDisconnectObjectCommand(Type objectType, Layer2Id objectId)
  {
    if (!objectType.IsSubclassOf(typeof(CoreCanvasObject)))
      return null;

    return GetDisconnectObjectCommandInternal(objectType, objectId);
  }

  private DisconnectObjectCommand? GetDisconnectObjectCommandInternal(Type objectType, Layer2Id objectId)
    => GetCommandCreator(objectType, disconnectObjectCommandsCreators)?.Invoke(objectId);

  #endregion
}
