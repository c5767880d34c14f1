/*
 * Maps schematic object types to factories that build delete, connect and disconnect commands, so
 * callers can ask for a command by an object's type and its Layer2Id. One shared instance fills
 * its lookup tables in the constructor. When a type has no entry of its own, the lookup walks up
 * its base-type chain, so a subtype gets the factory of its nearest registered ancestor. Connect
 * lookups try both argument orders and swap the ids when only the reverse pair is registered. Some
 * types are registered to an UnsupportedCommand, so null comes back only when no type in the chain
 * has an entry.
 */
using System;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.DataModel.Folders;
using System.Collections.Generic;
using Melnotro.Sch.Base.Design;
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Commands;
using Melnotro.Sch.Core.Commands.ElectronicsSystemDesign;

namespace Melnotro.Sch.Core.Editor
{
    public class CommandsFactory
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one instance and the tables it
        /// fills once.
        /// </summary>
        public static CommandsFactory Instance { get; } = new();

        /// <summary>
        /// Each factory takes the object's id and builds a new command on every call.
        /// </summary>
        private readonly Dictionary<Type, Func<Layer2Id, Command>> deleteCommands = new();
        private readonly Dictionary<Type, Func<Layer2Id, Command>> disconnectCommands = new();
        /// <summary>
        /// Keyed by an ordered pair; the factory's first id belongs to the pair's first type.
        /// </summary>
        private readonly Dictionary<(Type, Type), Func<Layer2Id, Layer2Id, Command>> connectionCommands = new();
        private readonly Dictionary<Type, Func<Layer2Id, int, int, Command>> moveCommands = new();
        private readonly Dictionary<Type, Func<Layer2Id, int, Command>> alignCommands = new();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so registering a type or pair twice makes this
        /// constructor, and with it the static Instance initializer, fail.
        /// </summary>
        private CommandsFactory()
        {
            deleteCommands.Add(typeof(Blanket), (id) => new DeleteBlanket(id));
            deleteCommands.Add(typeof(Bus), (id) => new DeleteBus(id));
            deleteCommands.Add(typeof(BusEntry), (id) => new DeleteBusEntry(id));
            deleteCommands.Add(typeof(PartBase), (id) => new DeletePartBase(id));
            deleteCommands.Add(typeof(Connection), (id) => new DeleteConnection(id));
            deleteCommands.Add(typeof(DirectiveObject), (id) => new DeleteDirectiveObject(id));
            deleteCommands.Add(typeof(HarnessEntry), (id) => new DeleteHarnessEntry(id));
            deleteCommands.Add(typeof(NetLabel), (id) => new DeleteNetLabel(id));
            deleteCommands.Add(typeof(Part), (id) => new DeletePart(id));
            deleteCommands.Add(typeof(SchematicObject), (id) => new DeleteObject(id));
            deleteCommands.Add(typeof(SheetEntry), (id) => new DeleteSheetEntry(id));
            deleteCommands.Add(typeof(SheetSymbol), (id) => new DeleteSheetSymbol(id));

            // These types resolve to an UnsupportedCommand carrying the verb and type. A lookup
            // for them stops here and returns that object rather than falling through to an entry
            // registered for one of their base types.
            deleteCommands.Add(typeof(ConnectionLink), (id) => new UnsupportedCommand("delete", typeof(ConnectionLink)));
            deleteCommands.Add(typeof(Junction), (id) => new UnsupportedCommand("delete", typeof(Junction)));
            deleteCommands.Add(typeof(PinBase), (id) => new UnsupportedCommand("delete", typeof(PinBase)));
            deleteCommands.Add(typeof(PinDefinition), (id) => new UnsupportedCommand("delete", typeof(PinDefinition)));
            deleteCommands.Add(typeof(PartDefinition), (id) => new UnsupportedCommand("delete", typeof(PartDefinition)));
            deleteCommands.Add(typeof(Parameter), (id) => new UnsupportedCommand("delete", typeof(Parameter)));
            deleteCommands.Add(typeof(Section), (id) => new UnsupportedCommand("delete", typeof(Section)));
            deleteCommands.Add(typeof(Segment), (id) => new UnsupportedCommand("delete", typeof(Segment)));

            // Only one order of each pair is registered; GetConnectCommand covers the reverse
            // order by swapping arguments.
            connectionCommands.Add(Key(typeof(Blanket), typeof(Connection)), (id1, id2) => new BlanketConnectionConnect(id1, id2));
            connectionCommands.Add(Key(typeof(Blanket), typeof(DirectiveObject)), (id1, id2) => new BlanketDirectiveObjectConnect(id1, id2));
            connectionCommands.Add(Key(typeof(Blanket), typeof(Part)), (id1, id2) => new BlanketPartConnect(id1, id2));
            connectionCommands.Add(Key(typeof(Blanket), typeof(SheetSymbol)), (id1, id2) => new BlanketSheetSymbolConnect(id1, id2));
            connectionCommands.Add(Key(typeof(BusEntryEndpoint), typeof(Bus)), (id1, id2) => new BusEntryEndpointBusConnect(id1, id2));
            connectionCommands.Add(Key(typeof(DirectiveObject), typeof(Connection)), (id1, id2) => new DirectiveObjectConnectionConnect(id1, id2));
            connectionCommands.Add(Key(typeof(NetLabel), typeof(Connection)), (id1, id2) => new NetLabelConnectionConnect(id1, id2));
            connectionCommands.Add(Key(typeof(PinBase), typeof(Connection)), (id1, id2) => new PinConnectionConnect(id1, id2));
            connectionCommands.Add(Key(typeof(PinBase), typeof(PinBase)), (id1, id2) => new PinPinConnect(id1, id2));

            disconnectCommands.Add(typeof(Blanket), (id) => new BlanketDisconnect(id));
            disconnectCommands.Add(typeof(Bus), (id) => new BusDisconnect(id));
            disconnectCommands.Add(typeof(BusEntryEndpoint), (id) => new BusEntryEndpointDisconnect(id));
            disconnectCommands.Add(typeof(Connection), (id) => new ConnectionDisconnect(id));
            disconnectCommands.Add(typeof(DirectiveObject), (id) => new DirectiveObjectDisconnect(id));
            disconnectCommands.Add(typeof(NetLabel), (id) => new NetLabelDisconnect(id));
            disconnectCommands.Add(typeof(Part), (id) => new PartDisconnect(id));
            disconnectCommands.Add(typeof(PartBase), (id) => new PartBaseDisconnect(id));
            disconnectCommands.Add(typeof(PinBase), (id) => new PinBaseDisconnect(id));
            disconnectCommands.Add(typeof(SheetSymbol), (id) => new SheetSymbolDisconnect(id));

            disconnectCommands.Add(typeof(PinDefinition), (id) => new UnsupportedCommand("disconnect", typeof(PinDefinition)));
            disconnectCommands.Add(typeof(HiddenPin), (id) => new UnsupportedCommand("disconnect", typeof(HiddenPin)));
            disconnectCommands.Add(typeof(CompileMask), (id) => new UnsupportedCommand("disconnect", typeof(CompileMask)));
            disconnectCommands.Add(typeof(PartDefinition), (id) => new UnsupportedCommand("disconnect", typeof(PartDefinition)));


            connectionCommands.Add(Key(typeof(Design.ElectronicsSystemDesign.FunctionalBlock), typeof(Design.ElectronicsSystemDesign.FunctionalConnectionLine)), (id1, id2) => new FunctionalBlockConnectionLineConnect(id1, id2));

            deleteCommands.Add(typeof(Design.ElectronicsSystemDesign.FunctionalBlock), (id) => new FunctionalBlockDelete(id));
            deleteCommands.Add(typeof(Design.ElectronicsSystemDesign.FunctionalConnectionLine), (id) => new FunctionalConnectionLineDelete(id));

        }

        private (Type, Type) Key(Type type1, Type type2)
        {
            return (type1, type2);
        }

        /// <summary>
        /// On a miss it retries with the base type, recursing until a match or a type whose
        /// BaseType is null (object or an interface), where it returns null. Example: a class
        /// derived from Part with no entry of its own misses, then Part hits and its DeletePart
        /// factory is returned.
        /// </summary>
        private T? GetCommand<T>(Type type, Dictionary<Type, T> commands) where T : class
        {
            if (!commands.TryGetValue(type, out T? command))
            {
                if (type.BaseType == null)
                {
                    return default;
                }
                command = GetCommand<T>(type.BaseType, commands);
            }
            return command;
        }

        /// <summary>
        /// On a miss it first generalises the first type, and that recursive search also
        /// generalises the second type at each level. Only if the whole search finds nothing does
        /// it generalise the second type alone. Example: with only (PinBase, Connection)
        /// registered, a pin subtype paired with a Connection subtype climbs the pin side to
        /// PinBase, then the other side to Connection.
        /// </summary>
        private Func<Layer2Id, Layer2Id, Command>? GetCommand(Type type1, Type type2)
        {
            Func<Layer2Id, Layer2Id, Command>? command;
            // TryGetValue leaves command null on a miss, which the null check below relies on.
            if (!connectionCommands.TryGetValue(Key(type1, type2), out command))
            {
                if (type1.BaseType != null)
                {
                    command = GetCommand(type1.BaseType, type2);
                }
                // Guarding on null keeps a match found by generalising the first type from being
                // replaced.
                if (command == null && type2.BaseType != null)
                {
                    command = GetCommand(type1, type2.BaseType);
                }
            }
            return command;
        }

        public Command? GetDeleteCommand(Type objectType, Layer2Id objectId)
        {
            // Returns null when no type in the chain has an entry; otherwise it returns a new
            // command for objectId.
            return GetCommand(objectType, deleteCommands)?.Invoke(objectId);
        }

        /// <summary>
        /// Looks up the static type T, not the runtime type of the object behind the id.
        /// </summary>
        public Command? GetDeleteCommand<T>(Layer2Id objectId) where T : CoreObject
        {
            return GetDeleteCommand(typeof(T), objectId);
        }

        public Command? GetConnectCommand(Type object1Type, Layer2Id object1Id, Type object2Type, Layer2Id object2Id)
        {
            // The order given by the caller is tried first, so a pair registered both ways uses
            // this order.
            var connectionCommand = GetCommand(object1Type, object2Type);
            if (connectionCommand != null)
            {
                return connectionCommand(object1Id, object2Id);
            }
            // Reverse lookup with swapped ids, so each id lands in the position of its registered
            // type. Example: (Connection, Blanket) misses directly but matches (Blanket,
            // Connection), and BlanketConnectionConnect receives the blanket id first.
            connectionCommand = GetCommand(object2Type, object1Type);
            if (connectionCommand == null)
            {
                // Neither order, even after generalising both types, has a factory.
                return null;
            }
            return connectionCommand(object2Id, object1Id);
        }

        public Command? GetConnectCommand<T1, T2>(Layer2Id object1Id, Layer2Id object2Id) where T1 : CoreObject where T2 : CoreObject
        {
            return GetConnectCommand(typeof(T1), object1Id, typeof(T2), object2Id);
        }

        /// <summary>
        /// Not table-driven. It wraps obj in a new AddObject without checking it and never returns
        /// null, despite the nullable return type.
        /// </summary>
        public Command? GetAddCommand<T>(T? obj) where T : SchematicObject
        {
            return new AddObject(obj);
        }

        public Command? GetDisconnectCommand<T> (Layer2Id objectId) where T : CoreObject
        {
            return GetDisconnectCommand(typeof(T), objectId);
        }

        public Command? GetDisconnectCommand(Type objectType, Layer2Id objectId)
        {
             // Same base-type walk as the delete lookup, over the disconnect table.
             return GetCommand(objectType, disconnectCommands)?.Invoke(objectId);
        }

        /// <summary>
        /// Builds a BlanketDisconnect directly from all five ids, bypassing the table entry for
        /// Blanket, whose factory passes only the blanket id.
        /// </summary>
        public Command? GetBlanketDisconnectCommand(Layer2Id blanketId, Layer2Id directiveObjectId, Layer2Id connectionId, Layer2Id partId, Layer2Id sheetSymbolId)
        {
            return new BlanketDisconnect(blanketId, directiveObjectId, connectionId, partId, sheetSymbolId);
        }
    }
}
