// Stand-in for the Melmedex EDB library: the board database with its padstack definitions and
// materials, found by name; what a lookup does not find is a null object (IsNull).
using System.Collections.Generic;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb
{
    public class Database
    {
        internal Dictionary<string, Definition.PadstackDef> PadstackDefs { get; } = new Dictionary<string, Definition.PadstackDef>();

        internal Dictionary<string, Definition.MaterialDef> MaterialDefs { get; } = new Dictionary<string, Definition.MaterialDef>();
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

        /// <summary>False where the property was never set.</summary>
        public bool GetProperty(MaterialPropertyId id, out double value)
        {
            bool found = properties.TryGetValue(id, out var v);
            value = found ? (double)v : 0;
            return found;
        }
    }
}
