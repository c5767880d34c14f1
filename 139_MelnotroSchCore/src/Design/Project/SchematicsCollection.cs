/*
 * Keeps a project's schematics indexed by id and by name, and never changes in place. Add, Remove
 * and Rename copy both dictionaries through State, apply the change to the copies and return a new
 * collection, leaving the old one as it was. Names compare case-insensitively and each maps to one
 * id. When several schematics share a name, the first one added keeps it, and removing that
 * schematic moves the name to another schematic that still has it. Path lookups find a schematic
 * by file name without extension and then confirm the full path.
 */
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Design.Project
{
    public class SchematicsCollection : ISchematicsCollection, IProjectDocumentsRelation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds every schematic, including those whose name is also used by another schematic.
        /// </summary>
        private readonly IReadOnlyDictionary<Layer2Id, SchematicData> schematics;
        /// <summary>
        /// Holds at most one id per name, so it can have fewer entries than there are schematics.
        /// </summary>
        private readonly IReadOnlyDictionary<string, Layer2Id> schematicNameToId;
        public int Count => schematics.Count;
        public IEnumerable<Layer2Id> Ids => schematics.Keys;
        public IEnumerable<SchematicData> Values => schematics.Values;

        public SchematicsCollection()
        {
            schematics = new Dictionary<Layer2Id, SchematicData>();
            schematicNameToId = new Dictionary<string, Layer2Id>(StringComparer.OrdinalIgnoreCase);
        }

        public SchematicsCollection(IEnumerable<SchematicData> initSchematics)
        {
            var intSchematics = new Dictionary<Layer2Id, SchematicData>();
            var intSchematicNameToId = new Dictionary<string, Layer2Id>(StringComparer.OrdinalIgnoreCase);
            foreach (var initSchematic in initSchematics)
            {
                AddInternal(intSchematics, intSchematicNameToId, initSchematic);
            }

            schematics = intSchematics;
            schematicNameToId = intSchematicNameToId;
        }

        private SchematicsCollection((Dictionary<Layer2Id, SchematicData> schematics, Dictionary<string, Layer2Id> schematicNameToId) schematics)
        {
            this.schematics = schematics.schematics;
            schematicNameToId = schematics.schematicNameToId;
        }

        public SchematicData Get(Layer2Id schematicId) => schematics.TryGetValue(schematicId, out var result) ? result : null;

        public SchematicData Get(string schematicName) => Get(GetId(schematicName));

        /// <summary>
        /// Looks up the name the path gives without its extension, then requires the stored path to
        /// equal the given path, ignoring case. A second schematic of that name stored at another
        /// path is not found here, because only the first one holds the name.
        /// </summary>
        public SchematicData GetByPath(string path)
        {
            var schematic = Get(PathHelper.GetFileNameWithoutExtension(path));
            if (schematic == null || !schematic.GetFilePath().Equals(path, StringComparison.OrdinalIgnoreCase))
                return null;
            return schematic;
        }

        public Layer2Id GetId(string schematicName)
        {
            // Returns Layer2Id.Empty for an unknown name; TryGetId relies on this.
            return schematicNameToId.TryGetValue(schematicName, out var id) ? id : Layer2Id.Empty;
        }

        private static void AddInternal(Dictionary<Layer2Id, SchematicData> intSchematics, 
            Dictionary<string, Layer2Id> intSchematicNameToId, SchematicData schematic)
        {
            // Dictionary.Add throws if the id is already present, so the same id cannot be added
            // twice.
            intSchematics.Add(schematic.Id, schematic);
            // A schematic with a name that is already taken is still stored by id, but here it is
            // only logged, and the name keeps pointing at the first schematic.
            if (intSchematicNameToId.ContainsKey(schematic.GetName()))
            {
                Logger.Warn("Project {0} contains several schematics named {1}",
                    schematic.GetProject().ProjectFilePath, schematic.GetName());
            }
            else
            {
                intSchematicNameToId.Add(schematic.GetName(), schematic.Id);
            }
        }

        public SchematicsCollection Add(SchematicData schematic)
        {
            var state = State();
            AddInternal(state.schematics, state.schematicNameToId, schematic);
            return new SchematicsCollection(state);
        }

        private static void RemoveInternal(Dictionary<Layer2Id, SchematicData> intSchematics, 
            Dictionary<string, Layer2Id> intSchematicNameToId, SchematicData schematic)
        {
            // Removing an id that is not stored does nothing here.
            intSchematics.Remove(schematic.Id);
            var schematicName = schematic.GetName();
            // The name entry changes only when it points at this schematic; if another schematic
            // holds the name, the map stays as it is.
            if (intSchematicNameToId.TryGetValue(schematicName, out var currentSchematicId) &&
                currentSchematicId.Equals(schematic.Id))
            {
                intSchematicNameToId.Remove(schematicName);
                // Example: A and B are both named Main, and the map points at A. Removing A
                // rebinds Main to B, which is found by a case-insensitive scan of the remaining
                // schematics.
                var schematicWithSameName = intSchematics.Values
                    .FirstOrDefault(sch => sch.GetName().Equals(schematicName, StringComparison.OrdinalIgnoreCase));
                if (schematicWithSameName != null)
                {
                    intSchematicNameToId[schematicName] = schematicWithSameName.Id;
                }
            }
        }

        /// <summary>
        /// An unknown id returns this same instance, with removed set to false and no copying done.
        /// </summary>
        public SchematicsCollection Remove(Layer2Id schematicId, out bool removed)
        {
            if (schematics.TryGetValue(schematicId, out var schematic))
            {
                removed = true;
                var state = State();
                RemoveInternal(state.schematics, state.schematicNameToId, schematic);
                return new SchematicsCollection(state);
            }

            removed = false;
            return this;
        }

        public SchematicsCollection Rename(Layer2Id schematicId, string newSchematicPath)
        {
            var schematic = Get(schematicId);
            if (schematic == null)
                return this;
            var state = State();
            // RemoveInternal runs before SetFilePath and AddInternal runs after it, so the name
            // map is updated with the schematic's name from before and after the path change.
            RemoveInternal(state.schematics, state.schematicNameToId, schematic);
            // Changes the schematic object itself, which the earlier collection still holds as
            // well.
            schematic.SetFilePath(newSchematicPath);
            AddInternal(state.schematics, state.schematicNameToId, schematic);
            return new SchematicsCollection(state);
        }

        public bool Contains(Layer2Id schematicId)
        {
            return schematics.ContainsKey(schematicId);
        }

        public bool TryGet(Layer2Id schematicId, out SchematicData schematic)
        {
            schematic = Get(schematicId);
            return schematic != null;
        }

        public bool Contains(string schematicName)
        {
            return schematicNameToId.ContainsKey(schematicName);
        }

        public bool ContainsByPath(string schematicPath)
        {
            var schematic = Get(PathHelper.GetFileNameWithoutExtension(schematicPath));
            // Applies the same name-then-path match as GetByPath and returns a bool.
            return schematic != null && schematic.GetFilePath().Equals(schematicPath, StringComparison.OrdinalIgnoreCase);
        }

        public bool TryGetId(string schematicName, out Layer2Id schematicId)
        {
            schematicId = GetId(schematicName);
            return !schematicId.Equals(Layer2Id.Empty);
        }

        public IEnumerable<string> GetFilesPaths()
        {
            return schematics.Values.Select(sch => sch.GetFilePath());
        }

        /// <summary>
        /// The dictionaries are new, but they hold the same SchematicData objects; the copied name
        /// map keeps the case-insensitive comparer.
        /// </summary>
        private (Dictionary<Layer2Id, SchematicData> schematics, Dictionary<string, Layer2Id> schematicNameToId) State()
        {
            return (schematics.ToDictionary(pair => pair.Key, pair => pair.Value),
                schematicNameToId.ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase));
        }
    }
}
