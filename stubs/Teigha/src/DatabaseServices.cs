// Stand-in for Teigha.DatabaseServices (ODA's Teigha .NET): a drawing database held in memory,
// with its block table and model space, object ids, transactions that commit or roll back the
// objects added in them, and text entities.
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    /// <summary>
    /// The id of an object of a database; it opens the object through the database's top
    /// transaction.
    /// </summary>
    public struct ObjectId
    {
        internal ObjectId(Database database, long handle)
        {
            Database = database;
            Handle = handle;
        }

        public Database Database { get; }

        public long Handle { get; }

        public DBObject GetObject(OpenMode mode) => Database.Open(this);
    }

    public abstract class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }

        public void Dispose()
        {
        }
    }

    public abstract class Entity : DBObject
    {
    }

    /// <summary>
    /// Single-line text.
    /// </summary>
    public class DBText : Entity
    {
        public string TextString { get; set; } = "";

        public double Height { get; set; }

        public Point3d Position { get; set; }
    }

    /// <summary>
    /// A block: the entities it holds, in the order they were appended.
    /// </summary>
    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";

        internal readonly List<ObjectId> Entities = new List<ObjectId>();

        public string Name { get; internal set; }

        public ObjectId AppendEntity(Entity entity)
        {
            var db = ObjectId.Database;
            var id = db.Add(entity);
            Entities.Add(id);
            db.TransactionManager.TopTransaction?.Appended(this, id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => Entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The blocks of a database by name.
    /// </summary>
    public class BlockTable : DBObject
    {
        internal readonly Dictionary<string, ObjectId> Records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public ObjectId this[string name] => Records.TryGetValue(name, out var id)
            ? id
            : throw new KeyNotFoundException("No block named " + name);
    }

    /// <summary>
    /// A drawing: its objects by id, a block table with model space.
    /// </summary>
    public class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            var table = new BlockTable();
            BlockTableId = Add(table);
            var modelSpace = new BlockTableRecord { Name = BlockTableRecord.ModelSpace };
            table.Records[modelSpace.Name] = Add(modelSpace);
        }

        public ObjectId BlockTableId { get; }

        public TransactionManager TransactionManager { get; }

        internal ObjectId Add(DBObject obj)
        {
            var id = new ObjectId(this, nextHandle++);
            obj.ObjectId = id;
            objects[id.Handle] = obj;
            return id;
        }

        internal void Remove(ObjectId id) => objects.Remove(id.Handle);

        internal DBObject Open(ObjectId id) => objects.TryGetValue(id.Handle, out var obj)
            ? obj
            : throw new InvalidOperationException("The object was erased or never added");

        public void Dispose()
        {
        }
    }

    public class TransactionManager
    {
        private readonly Database database;
        private readonly Stack<Transaction> open = new Stack<Transaction>();

        internal TransactionManager(Database database)
        {
            this.database = database;
        }

        public Transaction TopTransaction => open.Count > 0 ? open.Peek() : null;

        public Transaction StartTransaction()
        {
            var transaction = new Transaction(database, this);
            open.Push(transaction);
            return transaction;
        }

        internal void Ended(Transaction transaction)
        {
            if (open.Count > 0 && open.Peek() == transaction)
                open.Pop();
        }
    }

    /// <summary>
    /// Objects appended while it is open stay only when it is committed; disposing it without a
    /// commit takes them out again.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Database database;
        private readonly TransactionManager manager;
        private readonly List<(BlockTableRecord Owner, ObjectId Id)> appended = new List<(BlockTableRecord, ObjectId)>();
        private bool ended;

        internal Transaction(Database database, TransactionManager manager)
        {
            this.database = database;
            this.manager = manager;
        }

        internal void Appended(BlockTableRecord owner, ObjectId id) => appended.Add((owner, id));

        public DBObject GetObject(ObjectId id, OpenMode mode) => database.Open(id);

        /// <summary>
        /// Appending already registered the object with this transaction.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        public void Commit()
        {
            appended.Clear();
            End();
        }

        private void Abort()
        {
            foreach (var (owner, id) in appended)
            {
                owner.Entities.Remove(id);
                database.Remove(id);
            }
            appended.Clear();
            End();
        }

        private void End()
        {
            ended = true;
            manager.Ended(this);
        }

        public void Dispose()
        {
            if (!ended)
                Abort();
        }
    }

    /// <summary>
    /// The application's services; its working database is the drawing commands act on (one
    /// new drawing until the application sets another).
    /// </summary>
    public static class HostApplicationServices
    {
        private static Database workingDatabase;

        public static Database WorkingDatabase
        {
            get => workingDatabase ??= new Database(true, true);
            set => workingDatabase = value;
        }
    }
}
