/*
 * Turns the parsed record objects, indexed by numeric object id, into board data objects. Id zero
 * means "no object" throughout. GetOrCreateObject caches every built object in CreatedObjects, so
 * each id is built once and shared references resolve to the same instance. The chain builders
 * walk NextObj or secondary links from a start id up to a stop id and stitch the built objects
 * through INext.Next. Nets, text sizes, connection sources, Layers and Classes are collected here
 * as shared state, and Layers and Classes stay null until assigned.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BaseObject = Melnotro.Importers.Allegro.FileReader.Reader.Dto.BaseObject;

namespace Melnotro.Importers.Allegro.FileReader.Reader;

internal class BuildState : StateBase
{
    /// <summary>
    /// Holds sources registered since the last ExtractConnectionSources call; that call swaps in a
    /// new list.
    /// </summary>
    private List<IConnectionSource> connectionSources;

    public BuildState(AlgVersion version, List<BaseObject> objects, Dictionary<uint, BaseObject> objectIds) : base(version)
    {
        Objects = objects;
        ObjectIds = objectIds;
        // Keyed by record object id. It is filled through RegisterObject while objects are created
        // and read back by GetOrCreateObject.
        CreatedObjects = new Dictionary<uint, object>();
        Nets = new List<BoardData.Net>();
        TextSizes = new List<BoardData.TextSize>();
        connectionSources = new List<IConnectionSource>();
    }

    public List<BaseObject> Objects { get; }
    public Dictionary<uint, BaseObject> ObjectIds { get; }
    public Dictionary<uint, object> CreatedObjects { get; }

    public List<BoardData.Net> Nets { get; }
    public List<BoardData.TextSize> TextSizes { get; }
    public Layers Layers { get; internal set; }
    public Classes Classes { get; internal set; }

    public T? GetObject<T>(uint objectId) where T : BaseObject
    {
        // Throws KeyNotFoundException for an id missing from ObjectIds, and InvalidCastException
        // when the record is not a T.
        return (T?)ObjectIds[objectId];
    }

    [return: NotNullIfNotNull("objectId")]
    public T? GetObjectOptional<T>(uint objectId) where T : BaseObject
    {
        // Zero is the "no reference" id, so it gives null instead of a dictionary lookup.
        if (objectId == 0)
        {
            return null;
        }
        return GetObject<T>(objectId);
    }

    public TResult? GetOrCreateObjectByChain<TSource, TTarget, TResult>(uint objId, Func<TSource, uint> next)
        where TSource : BaseObject
        where TTarget : BaseObject
        where TResult : class
    {
        // Follows the chain with next() through TSource records until it reaches a TTarget. A zero
        // link ends the walk with null, and any other record type logs an error and gives null. A
        // record that is both types matches the TSource case first.
        BaseObject current = GetObjectOptional<BaseObject>(objId);
        while(current != null)
        {
            switch (current)
            {
                case TSource source:
                    current = GetObjectOptional<BaseObject>(next(source));
                    break;
                case TTarget target:
                    return GetOrCreateObjectOptional<TResult>(target);
                default:
                    BinaryFileReaderLogger.LogError($"Unexpected cast {current.GetType().Name}({current.ObjectId}) -> {typeof(TTarget).Name} from {typeof(TSource).Name}({objId})");
                    return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Walks the linked records from startObjectId and skips records that are not
    /// BaseLinkedParentObject (see GetNext). It stops after the record whose NextObj equals
    /// stopObjectId, so the stop id is never built. Example: 10→11→12 with 12.NextObj == 5 and stop
    /// 5 gives built(10), whose Next is built(11), whose Next is built(12).
    /// </summary>
    public T? BuildChain<T>(uint startObjectId, uint stopObjectId) where T : class, INext<T>
    {
        if (startObjectId == 0)
        {
            return null;
        }

        T? result = null;
        T? previous = null;
        for (BaseLinkedParentObject? current = GetObject<BaseLinkedParentObject>(startObjectId); current != null; current = GetNext<BaseLinkedParentObject>(current, stopObjectId))
        {
            T? value = GetOrCreateObject<T>(current);
            // The first built value becomes the head. Each later value is hung on the previous
            // one's Next.
            result ??= value;
            if(previous != null)
            {
                previous.Next = value;    
            }
            previous = value;

            if (current.NextObj == stopObjectId)
            {
                break;
            }            
        }
        return result;
    }

    /// <summary>
    /// Same stitching as BuildChain, but it advances through ISecondaryLink.GetNextObj. It ends on
    /// a zero link or on reaching stopObjectId, and a start id of zero gives null.
    /// </summary>
    public T? BuildSecondaryChain<T>(uint startObjectId, uint stopObjectId) where T : class, INext<T>
    {
        T? result = null;
        T? previous = null;
        uint current = startObjectId;
        while (current != 0)
        {
            T? value = GetOrCreateObject<T>(current);
            result ??= value;
            if (previous != null)
            {
                previous.Next = value;
            }
            previous = value;

            // The cast throws if the record does not implement ISecondaryLink.
            current = ((ISecondaryLink)GetObject<BaseObject>(current)!).GetNextObj();
            if (current == stopObjectId)
            {
                break;
            }
        }
        return result;
    }


    /// <summary>
    /// Visits every linked record but builds and links only those of type TDto, so other record
    /// types in the list are passed over without breaking the chain.
    /// </summary>
    public TResult? BuildChain<TChain, TDto, TResult> (uint startObjectId, uint stopObjectId) where TChain : class, INext<TChain> where TDto : BaseLinkedObject where TResult : class, TChain
    {
        if (startObjectId == 0)
        {
            return null;
        }

        TResult? result = null;
        TResult? previous = null;
        for (var current = GetObject<BaseLinkedObject>(startObjectId); current != null; current = GetObject<BaseLinkedObject>(current.NextObj))
        {
            if (current is TDto dto)
            {
                var value = GetOrCreateObject<TResult>(dto);
                result ??= value;
                if (previous != null)
                {
                    previous.Next = value;
                }
                previous = value;
            }
            if (current.NextObj == stopObjectId)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Each NetObjectLink in the list from startObjectId up to the one whose NextObj is
    /// stopObjectId adds its ring of linked board objects to one flat list.
    /// </summary>
    public List<BoardData.BaseObject> BuildNetObjects(uint startObjectId, uint stopObjectId)
    {
        List<BoardData.BaseObject> netObjects = [];
        if (startObjectId != 0)
        {
            var connection = GetObject<Dto.NetObjectLink>(startObjectId);
            
            while (true)
            {
                BuildNetObjectsFromNetLink(connection, netObjects);

                if (connection.NextObj == stopObjectId)
                {
                    break;
                }
                
                connection = GetObject<Dto.NetObjectLink>(connection.NextObj);
            }
        }
        return netObjects;
    }

    /// <summary>
    /// The linked objects form a ring that closes back on the link's own id, which ends the walk.
    /// With a null list the objects are still created and cached; only the collecting is skipped.
    /// </summary>
    public void BuildNetObjectsFromNetLink(Dto.NetObjectLink connection, List<BoardData.BaseObject>? netObjects)
    {
        var linkedObject = GetObject<BaseLinkedObject>(connection.LinkedObj);

        while (true)
        {
            var boardObject = GetOrCreateObject<BoardData.BaseObject>(linkedObject);
            netObjects?.Add(boardObject);

            if (linkedObject.NextObj == connection.ObjectId)
            {
                break;
            }

            linkedObject = GetObject<BaseLinkedObject>(linkedObject.NextObj);
        }
    }

    /// <summary>
    /// Gives the value of the first Property with a matching Id whose value is a T. A matching
    /// Property with a value of another type is passed over and the search goes on. The do-while
    /// checks the start record before comparing against stopObjectId.
    /// </summary>
    public T? FindPropertyByPropId<T>(uint startObjectId, uint stopObjectId , uint propId) where T : PropValue
    {
        if (startObjectId != 0)
        {
            uint currentObjId = startObjectId;
            do
            {
                BaseLinkedObject current = GetObject<BaseLinkedObject>(currentObjId);
                if (current is Property property && property.Id == propId)
                {
                    if (property.Value is T val)
                    {
                        return val;
                    }
                }                   

                currentObjId = current.NextObj;                

            } while (currentObjId != stopObjectId);
        }

        return null;
    }

    /// <summary>
    /// Depth-first over the source and destination links with an explicit stack, which avoids deep
    /// recursion on long chains. The result is the cached object for startObjectId.
    /// </summary>
    public BoardData.IConnection? BuildConnections(uint startObjectId)
    {
        if(startObjectId == 0)
        {
            return null;
        }

        var stack = new Stack<BaseObject>();
        stack.Push(GetObject<BaseObject>(startObjectId)!);
        while(stack.Count > 0)
        {
            var obj = stack.Pop();
            // Every record reached here must implement Dto.IConnection, or the cast throws.
            var curr = (Dto.IConnection)obj;
            var next = GetOrCreateObject<BoardData.IConnection>(obj);
            if (next != null)
            {
                // A link is followed only while the built object's SourceNext is still unset. A
                // node already linked is not pushed again, so cycles and shared tails end the
                // loop.
                if (curr.SrcNext != 0 && next.SourceNext == null)
                {
                    var nextObj = GetObjectOptional<BaseObject>(curr.SrcNext);
                    if (nextObj != null)
                    {
                        next.SourceNext = GetOrCreateObjectOptional<BoardData.IConnection>(nextObj);
                        stack.Push(nextObj);
                    }
                }

                if (curr.DstNext != 0 && next.DestinationNext == null)
                {
                    var nextObj = GetObjectOptional<BaseObject>(curr.DstNext);
                    if (nextObj != null)
                    {
                        next.DestinationNext = GetOrCreateObjectOptional<BoardData.IConnection>(nextObj);
                        stack.Push(nextObj);
                    }
                }
            }
        }
        return GetOrCreateObject<BoardData.IConnection>(startObjectId);
    }

    public void RegisterConnectionSource(IConnectionSource connectionSource)
    {
        connectionSources.Add(connectionSource);
    }
    
    public List<IConnectionSource> ExtractConnectionSources()
    {
        var result = connectionSources;
        // Callers get the collected sources once; later registrations start a new list.
        connectionSources = [];
        return result;
    }

    public SubClassData GetSubClass(uint classId, uint subClassId)
    {
        // A null Classes makes the comparison false, so both a missing table and out-of-range ids
        // log a warning and give SubClassData.Zero.
        if (Classes?.Count > classId && Classes[classId].SubClasses.Count > subClassId)
        {
            return Classes[classId].SubClasses[subClassId];
        }

        BinaryFileReaderLogger.LogWarn($"Class {classId} SubClass {subClassId} not found");
        return SubClassData.Zero;
    }

    public StepFile? GetStepFile(uint propId, uint objectId)
    {
        // The first property must hold exactly 8 comma-separated fields: a name, three integers,
        // three invariant-culture doubles and an integer. Any other count gives null.
        var property = FindPropertyByPropId<PropValue68> (propId, objectId, 837);
        if(property == null)
        {
            return null;
        }

        var values = property.Value?.Split(',') ?? [];
        if(values.Length != 8) 
        {
             return null;   
        }

        try
        {            
            var result = new StepFile()
            {
                Name = values[0],
                UnkIntX = int.Parse(values[1]),
                UnkIntY = int.Parse(values[2]),
                UnkIntZ = int.Parse(values[3]),
                UnkDoubleX = double.Parse(values[4], CultureInfo.InvariantCulture),
                UnkDoubleY = double.Parse(values[5], CultureInfo.InvariantCulture),
                UnkDoubleZ = double.Parse(values[6], CultureInfo.InvariantCulture),
                UnkInt = int.Parse(values[7])
            };

            // The second property is optional. Without it, or without exactly 7 fields, the file
            // is returned with no offsets or rotations.
            property = FindPropertyByPropId<PropValue68>(propId, objectId, 838);
            if(property?.Value == null)
            {
                return result;
            }

            values = property.Value.Split(',');
            if (values.Length != 7)
            {
                return result;
            }

            bool isMils;

            // Reads isMils when called, so it is used only after the unit branch below has set it.
            // Unparseable text gives 0. A non-mils value is divided by 1000 before
            // Utils.ConvertMetersToMils; for example "MM" with "25.4" passes 0.0254.
            double ToMils(string value)
            {
                if(!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var r))
                {
                    return 0;
                }

                if (!isMils)
                {
                    return Utils.ConvertMetersToMils(r / 1000.0);
                }

                return r;
            }

            if (string.Equals(values[0], "MILS", StringComparison.OrdinalIgnoreCase))
            {
                isMils = true;
            }
            else if(string.Equals(values[0], "MM", StringComparison.OrdinalIgnoreCase))
            {
                isMils = false;
            }
            else
            {
                BinaryFileReaderLogger.LogError($"Unknown STEP transformation unit \"{values[0]}\"");
                // An unknown unit keeps the parsed first property and leaves offsets and rotations
                // at their defaults.
                return result;
            }
            

            result.OffsetX = ToMils(values[1]);
            result.OffsetY = ToMils(values[2]);
            result.OffsetZ = ToMils(values[3]);

            // The rotations use double.Parse, so bad text throws into the catch, and the whole
            // StepFile is dropped in favour of null.
            result.RotationX = double.Parse(values[4], CultureInfo.InvariantCulture);
            result.RotationY = double.Parse(values[5], CultureInfo.InvariantCulture);
            result.RotationZ = double.Parse(values[6], CultureInfo.InvariantCulture);

            return result;
        }
        catch(Exception ex)
        {
            BinaryFileReaderLogger.LogError("", ex);
            return null;
        }

    }

    [SuppressMessage("Style", "IDE0019:Use pattern matching", Justification = "Would make it harder to read")]
    internal T? GetOrCreateObject<T>(BaseObject obj) where T : class
    {
        // On a cache miss, obj.CreateObject must register its result under the same id through
        // RegisterObject. The checks below only log when that did not happen or a different
        // instance was stored; the created object is still used either way.
        if(!CreatedObjects.TryGetValue(obj.ObjectId, out var res))
        {
            res = obj.CreateObject(this);
            if (res == null)
            {
                BinaryFileReaderLogger.LogError($"ObjectId {obj.ObjectId} not created");
            }            
            else if(!CreatedObjects.ContainsKey(obj.ObjectId))
            {
                BinaryFileReaderLogger.LogError($"ObjectId {obj.ObjectId} not found");
            }
            else if(CreatedObjects[obj.ObjectId] != res)
            {
                BinaryFileReaderLogger.LogError($"ObjectId {obj.ObjectId} is invalid");
            }
        }

        // A null result passes through as null. An object of the wrong type is logged and also
        // gives null rather than throwing.
        if (res == null || res is T)
        {
            return (T?)res;
        }
        else
        {
            BinaryFileReaderLogger.LogError($"Invalid cast {res.GetType().Name} -> {typeof(T).Name} from {obj.GetType().Name} ({obj.ObjectId})");
            return null;
        }
    }

    internal T? GetOrCreateObject<T>(uint objId) where T : class
    {
        var obj = GetObject<BaseObject>(objId);
        return GetOrCreateObject<T>(obj);
    }

    internal T? GetOrCreateObjectOptional<T>(BaseObject? obj) where T : class
    {
        if (obj != null)
        {
            return GetOrCreateObject<T>(obj);
        }
        return null;
    }

    internal T? GetOrCreateObjectOptional<T>(uint objId) where T : class
    {
        if (objId != 0)
        {
            return GetOrCreateObject<T>(objId);
        }
        return null;
    }

    internal T RegisterObject<T>(uint objectId, T result) where T : BoardData.BaseObject
    {
        // A duplicate id keeps the first registered object. The new one is returned but not
        // stored, and its ObjectId is left unset.
        if (CreatedObjects.ContainsKey(objectId))
        {
            BinaryFileReaderLogger.LogError($"Object {result.GetType().Name} ({objectId}) already added");
        }
        else
        {
            result.ObjectId = objectId;
            CreatedObjects.Add(objectId, result);
        }
        return result;
    }

    private T? GetNext<T>(BaseLinkedParentObject current, uint stopObjectId) where T : class
    {
        // Skips records that are not T, stopping with null once a skipped record's NextObj is
        // stopObjectId. Every skipped record must be a BaseLinkedParentObject, or the cast throws.
        do
        {
            BaseObject obj = ObjectIds[current.NextObj];
            if (obj is T result)
            {
                return result;
            }
            current = (BaseLinkedParentObject)obj;
        }
        while (current.NextObj != stopObjectId);
        return null;
    }
}
