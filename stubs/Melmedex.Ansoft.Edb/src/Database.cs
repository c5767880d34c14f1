// Stand-in for the Melmedex EDB library: the board database with its padstack definitions and
// materials, found by name, and its cells (designs); what a lookup does not find is a null object
// (IsNull). A database made at a path is written there when saved and read from there when opened
// (as text: DatabaseFile).
using System.Collections.Generic;
using System.IO;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb
{
    public class Database
    {
        internal Dictionary<string, Definition.PadstackDef> PadstackDefs { get; } = new Dictionary<string, Definition.PadstackDef>();

        internal Dictionary<string, Definition.MaterialDef> MaterialDefs { get; } = new Dictionary<string, Definition.MaterialDef>();

        internal List<Cell.Cell> Cells { get; } = new List<Cell.Cell>();

        internal string Path { get; private set; }

        internal bool ReadOnly { get; private set; }

        /// <summary>A new, empty database to be saved at the path.</summary>
        public static Database Create(string path) => new Database { Path = System.IO.Path.GetFullPath(path) };

        /// <summary>The database saved at the path; a null reference where there is none.</summary>
        public static Database Open(string path, bool readOnly)
        {
            if (!File.Exists(path))
                return null;
            var database = new Database { Path = System.IO.Path.GetFullPath(path), ReadOnly = readOnly };
            DatabaseFile.Read(database, path);
            return database;
        }

        public IList<Cell.Cell> GetTopCircuitCells() => Cells.ToArray();

        /// <summary>Writes the database to its path; false for one opened read-only.</summary>
        public bool Save()
        {
            if (ReadOnly || Path == null)
                return false;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            DatabaseFile.Write(this, Path);
            return true;
        }

        public void Close()
        {
            Path = null;
        }
    }
}

namespace Melmedex.Ansoft.Edb.Definition
{
    public class PadstackDef : ObjBase
    {
        private static readonly PadstackDef Null = new PadstackDef(true);
        private PadstackDefData data = PadstackDefData.Create();

        private PadstackDef(bool isNull) : base(isNull)
        {
        }

        public static PadstackDef Create(Database database, string name)
        {
            var def = new PadstackDef(false);
            database.PadstackDefs[name] = def;
            return def;
        }

        public static PadstackDef FindByName(Database database, string name) =>
            database.PadstackDefs.TryGetValue(name, out var def) ? def : Null;

        public void SetData(PadstackDefData defData) => data = defData;

        public PadstackDefData GetData() => data;
    }

    public enum MaterialPropertyId
    {
        Permittivity,
        DielectricLossTangent,
        Conductivity
    }

    public class MaterialDef : ObjBase
    {
        private static readonly MaterialDef Null = new MaterialDef(true);
        private readonly Dictionary<MaterialPropertyId, Value> properties = new Dictionary<MaterialPropertyId, Value>();

        private MaterialDef(bool isNull) : base(isNull)
        {
        }

        public static MaterialDef Create(Database database, string name)
        {
            var def = new MaterialDef(false);
            database.MaterialDefs[name] = def;
            return def;
        }

        public static MaterialDef FindByName(Database database, string name) =>
            database.MaterialDefs.TryGetValue(name, out var def) ? def : Null;

        public void SetProperty(MaterialPropertyId id, Value value) => properties[id] = value;

        internal IDictionary<MaterialPropertyId, Value> Properties => properties;

        /// <summary>False where the property was never set.</summary>
        public bool GetProperty(MaterialPropertyId id, out double value)
        {
            bool found = properties.TryGetValue(id, out var v);
            value = found ? (double)v : 0;
            return found;
        }
    }
}
