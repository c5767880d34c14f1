/*
 * Tracks which power objects and reuse-block name mappings a schematic contributes, and keeps a
 * project-scope collector told whether this collector is registered under each name or mapping.
 * Change batches come in through the two CollectChanges overloads. They are turned into add and
 * remove steps. Power objects are keyed by name through the base collector's TryAdd and TryRemove.
 * Name mappings live in the local case-insensitive multimap. The project collector is called only
 * when a key gains or loses registration, so both sides must see the same sequence of changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
    public class PowerObjectsCollector : BaseCollector
    {
        /// <summary>
        /// Maps a mapping string, compared case-insensitively, to every entity that declares it,
        /// each entity being a name plus the id of the object that owns it.
        /// </summary>
        private readonly MultiMap<string, NameMappingEntity> nameMappings = new MultiMap<string, NameMappingEntity>(StringComparer.OrdinalIgnoreCase);

        public PowerObjectsCollector(Layer2Id schematicId)
            : base(schematicId)
        {
        }

        /// <summary>
        /// Builds a separate multimap from the source's entries, so later edits to this copy's
        /// mappings do not go through the source's map instance.
        /// </summary>
        public PowerObjectsCollector(PowerObjectsCollector powerObjectsCollector)
            : base(powerObjectsCollector)
        {
            nameMappings = new MultiMap<string, NameMappingEntity>(powerObjectsCollector.nameMappings);
        }

        public IEnumerable<string> GetNameMappings() => nameMappings.Keys;

        /// <summary>
        /// On a hit, the returned names are a deferred projection over the stored entities. On a
        /// miss, the caller gets an empty array and false.
        /// </summary>
        public bool TryGetNames(string nameMapping, out IEnumerable<string> names)
        {
            if (nameMappings.TryGetValue(nameMapping, out var nameMappingEntities))
            {
                names = nameMappingEntities.Select(entity => entity.Name);
                return true;
            }
            else
            {
                names = Array.Empty<string>();
                return false;
            }
        }

        internal void CollectChanges(IEnumerable<ChangeModel<PowerObject>> changes, IProjectScopeObjectsCollector projectCollector)
        {
            foreach (ChangeModel<PowerObject> change in changes)
            {
                if (change.IsAdded)
                {
                    AddedObject(projectCollector, change.NewObject);
                }
                else if (change.IsDeleted)
                {
                    RemovedObject(projectCollector, change.OrgObject);
                }
                else if (change.IsUpdated)
                { //This only happens if the name of the object changes with this edit
                    if(!change.OrgObject.GetName().EqualsIgnoreCase(change.NewObject.GetName()))
                    {
                        RemovedObject(projectCollector, change.OrgObject);
                        AddedObject(projectCollector, change.NewObject);
                    }
                }
            }
        }

        internal void CollectChanges<T>(IEnumerable<ChangeModel<T>> changes, IProjectScopeObjectsCollector projectCollector)
            where T : SchematicObject, IReuseBlockImplementation
        {
            foreach (var change in changes)
            {
                if(change.IsAdded)
                {
                    foreach(var (name, nameMapping) in change.NewObject.PowerObjectsNameMappings)
                    {
                        AddedNameMapping(projectCollector, nameMapping, name, change.NewObject.Id);
                    }
                    continue;
                }

                if(change.IsDeleted)
                {
                    foreach (var (name, nameMapping) in change.OrgObject.PowerObjectsNameMappings)
                    {
                        RemovedNameMapping(projectCollector, nameMapping, name, change.OrgObject.Id);
                    }
                    continue;
                }

                if(change.IsUpdated)
                {
                    var orgNameMappings = change.OrgObject.PowerObjectsNameMappings;
                    var newNameMappings = change.NewObject.PowerObjectsNameMappings;

                    foreach(var (name, nameMapping) in orgNameMappings)
                    {
                        if(!newNameMappings.TryGetValue(name, out var newNameMapping) || !newNameMapping.EqualsIgnoreCase(nameMapping))
                        {
                            RemovedNameMapping(projectCollector, nameMapping, name, change.OrgObject.Id);
                        }
                    }

                    foreach (var (name, nameMapping) in newNameMappings)
                    {
                        if (!orgNameMappings.TryGetValue(name, out var orgNameMapping) || !orgNameMapping.EqualsIgnoreCase(nameMapping))
                        {
                            AddedNameMapping(projectCollector, nameMapping, name, change.NewObject.Id);
                        }
                    }
                }
            }
        }

        private void RemovedObject(IProjectScopeObjectsCollector projectCollector, PowerObject powerObject)
        {
            string key = powerObject.GetName();

            // The project collector is unregistered only when TryRemove reports success, so a
            // removal the base collector rejects leaves the project side unchanged.
            if (TryRemove(key, powerObject.Id))
            {
                projectCollector.RemoveCollector(key, this);
            }
        }

        private void AddedObject(IProjectScopeObjectsCollector projectCollector, PowerObject powerObject)
        {
            string key = powerObject.GetName();

            // Registers with the project collector only when TryAdd reports success.
            if (TryAdd(key, powerObject.Id))
            {
                projectCollector.AddCollector(key, this);
            }
        }

        private void RemovedNameMapping(IProjectScopeObjectsCollector projectCollector, string nameMapping, string name, Layer2Id nameMappingOwnerId)
        {
            nameMappings.Remove(nameMapping, new NameMappingEntity(name, nameMappingOwnerId));

            // Unregisters only when the removed entity was the last one left under this mapping.
            // The mapping stays registered while other owners still declare it.
            if (!nameMappings.ContainsKey(nameMapping))
            {
                projectCollector.RemoveCollectorByNameMapping(nameMapping, this);
            }
        }

        private void AddedNameMapping(IProjectScopeObjectsCollector projectCollector, string nameMapping, string name, Layer2Id nameMappingOwnerId)
        {
            // The emptiness check must come before Add, so registration happens only when the
            // first entity for a mapping arrives.
            if (!nameMappings.ContainsKey(nameMapping))
            {
                projectCollector.AddCollectorByNameMapping(nameMapping, this);
            }

            nameMappings.Add(nameMapping, new NameMappingEntity(name, nameMappingOwnerId));
        }

        /// <summary>
        /// A value record, so Remove can match a stored entity by its name and owner id.
        /// </summary>
        private record NameMappingEntity(string Name, Layer2Id NameMappingOwnerId);
    }
}
