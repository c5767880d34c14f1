// Stand-in for Teigha.DatabaseServices (ODA's Teigha .NET): a drawing database held in memory,
// with its block, layer and text style tables, model space, header values (extents, limits,
// measurement), object ids, transactions that commit or roll back the objects added in them, and
// text entities; it reads and writes DXF text (DxfFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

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

        public bool IsNull => Database == null;

        /// <summary>
        /// The class of the object, named as its DXF kind (none for objects that are no entity
        /// DXF writes).
        /// </summary>
        public RXClass ObjectClass => new RXClass(GetObject(OpenMode.ForRead) is Entity entity ? DxfFile.Kind(entity) : null);
    }

    public abstract class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }

        public void Dispose()
        {
        }
    }

    public abstract partial class Entity : DBObject
    {
        /// <summary>
        /// The block the entity was appended to.
        /// </summary>
        public ObjectId BlockId { get; internal set; }

        /// <summary>
        /// The entity's box; none where it has no extent of its own.
        /// </summary>
        public virtual Extents3d? Bounds => null;
    }

    /// <summary>
    /// Single-line text.
    /// </summary>
    [Wrapper("AcDbText")]
    public partial class DBText : Entity
    {
        public string TextString { get; set; } = "";

        public double Height { get; set; }

        public Point3d Position { get; set; }
    }

    /// <summary>
    /// A block: the entities it holds, in the order they were appended.
    /// </summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";

        internal readonly List<ObjectId> Entities = new List<ObjectId>();

        public Point3d Origin { get; set; }

        public ObjectId Id => ObjectId;

        public ObjectId AppendEntity(Entity entity)
        {
            var db = ObjectId.Database;
            var id = db.Add(entity);
            entity.BlockId = ObjectId;
            Entities.Add(id);
            db.TransactionManager.TopTransaction?.Appended(this, id);
            return id;
        }

        /// <summary>
        /// The box of the block's entities that have one; none when none has.
        /// </summary>
        public Extents3d? Bounds
        {
            get
            {
                Extents3d? result = null;
                foreach (var id in Entities)
                {
                    var box = ((Entity)id.GetObject(OpenMode.ForRead)).Bounds;
                    if (box.HasValue)
                        result = result.HasValue ? result.Value.AddExtents(box.Value) : box;
                }
                return result;
            }
        }

        /// <summary>
        /// The block references of the database's blocks that insert this block.
        /// </summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var result = new ObjectIdCollection();
            var database = ObjectId.Database;
            foreach (var blockId in (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead))
            {
                foreach (var id in (BlockTableRecord)blockId.GetObject(OpenMode.ForRead))
                {
                    if (id.GetObject(OpenMode.ForRead) is BlockReference reference && reference.BlockTableRecord.Handle == ObjectId.Handle)
                        result.Add(id);
                }
            }
            return result;
        }

        public IEnumerator<ObjectId> GetEnumerator() => Entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The blocks of a database by name.
    /// </summary>
    public class BlockTable : SymbolTable<BlockTableRecord>
    {
    }

    /// <summary>
    /// A named record of a table.
    /// </summary>
    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Records by name, enumerated in the order added; a record added under a taken name takes
    /// its place.
    /// </summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal readonly Dictionary<string, ObjectId> Records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        protected readonly List<ObjectId> order = new List<ObjectId>();

        public IEnumerator<ObjectId> GetEnumerator() => order.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class SymbolTable<T> : SymbolTable where T : SymbolTableRecord
    {

        public ObjectId this[string name] => Records.TryGetValue(name, out var id)
            ? id
            : throw new KeyNotFoundException("No record named " + name);

        public bool Has(string name) => Records.ContainsKey(name);

        public ObjectId Add(T record)
        {
            var id = ObjectId.Database.Add(record);
            if (Records.TryGetValue(record.Name, out var old))
                order.Remove(old);
            Records[record.Name] = id;
            order.Add(id);
            return id;
        }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);

        public bool IsFrozen { get; set; }

        /// <summary>
        /// Switched off: DXF writes the layer's colour number negative.
        /// </summary>
        public bool IsOff { get; set; }
    }

    public class LayerTable : SymbolTable<LayerTableRecord>
    {
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public FontDescriptor Font { get; set; }

        /// <summary>
        /// The style's fixed text height; 0 when texts give their own.
        /// </summary>
        public double TextSize { get; set; }
    }

    public class TextStyleTable : SymbolTable<TextStyleTableRecord>
    {
    }

    /// <summary>
    /// The units of a drawing's coordinates ($INSUNITS).
    /// </summary>
    public enum UnitsValue
    {
        Undefined = 0,
        Inches = 1,
        Feet = 2,
        Miles = 3,
        Millimeters = 4,
        Centimeters = 5,
        Meters = 6,
        Kilometers = 7,
        MicroInches = 8,
        Mils = 9
    }

    public enum MeasurementValue
    {
        English = 0,
        Metric = 1
    }

    /// <summary>
    /// The file versions a drawing is saved in.
    /// </summary>
    public enum DwgVersion
    {
        AC1009,
        AC1012,
        AC1014,
        AC1015,
        AC1800,
        AC1021,
        AC1024,
        AC1027,
        AC1032
    }

    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database database) => database.CurrentSpaceId;
    }

    /// <summary>
    /// A drawing: its objects by id, a block table with model space.
    /// </summary>
    public class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database() : this(true, false)
        {
        }

        /// <summary>
        /// The tables, model space and layer 0 are made either way; a file read in adds to them.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            var table = new BlockTable();
            BlockTableId = Add(table);
            CurrentSpaceId = table.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            var layers = new LayerTable();
            LayerTableId = Add(layers);
            layers.Add(new LayerTableRecord { Name = "0" });
            TextStyleTableId = Add(new TextStyleTable());
        }

        public ObjectId BlockTableId { get; }

        public ObjectId LayerTableId { get; }

        public ObjectId TextStyleTableId { get; }

        public ObjectId CurrentSpaceId { get; }

        public Point3d Extmin { get; set; }

        public Point3d Extmax { get; set; }

        public Point2d Limmin { get; set; }

        public Point2d Limmax { get; set; } = new Point2d(12, 9);

        public MeasurementValue Measurement { get; set; }

        /// <summary>
        /// The drawing's units ($INSUNITS).
        /// </summary>
        public UnitsValue Insunits { get; set; }

        public void DxfIn(string fileName, string logFilename) => DxfFile.Read(this, fileName);

        public void DxfOut(string fileName, int precision, DwgVersion dwgVersion) => DxfFile.Write(this, fileName, precision);

        /// <summary>
        /// Writes the drawing as DXF text (no thumbnail image is kept here).
        /// </summary>
        public void DxfOut(string fileName, int precision, bool saveThumbnailImage) => DxfFile.Write(this, fileName, precision);

        /// <summary>
        /// DWG is ODA's binary format, which this stand-in neither reads nor writes.
        /// </summary>
        public void ReadDwgFile(string fileName, System.IO.FileShare mode, bool allowCPConversion, string password) =>
            throw new NotSupportedException("The Teigha stand-in reads DXF only");

        public void SaveAs(string fileName, DwgVersion version) =>
            throw new NotSupportedException("The Teigha stand-in writes DXF only");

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

        public DBObject GetObject(ObjectId id, OpenMode mode) => database.Open(id);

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
