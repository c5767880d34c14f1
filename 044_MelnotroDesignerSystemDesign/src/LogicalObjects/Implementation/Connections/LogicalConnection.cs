/*
 * Base of every connection: a parametrized object of the logical connection kind with an abstract
 * connection type, a settable designator and a list of module entries attached to it. The list is
 * private and exposed read-only, so it changes only through AddModuleEntry and RemoveModuleEntry.
 * ModuleEntry.Connection calls these to keep both sides in step.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using RwdFacade = RT_SystemDesign;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public abstract class LogicalConnection : ParametrizedObject, IDesignatorOwner
    {
        public LogicalConnection(int id)
           : base(id) { }

        public override LogicalObjectKind Kind => LogicalObjectKind.LogicalConnection;

        public abstract RwdFacade.ECO.TSdConnectionType ConnectionType { get; }

        public string Designator { get; set; }

        private readonly List<ModuleEntry> moduleEntries = new List<ModuleEntry>();
        public IReadOnlyList<ModuleEntry> ModuleEntries => moduleEntries;

        public void AddModuleEntry(ModuleEntry entry)
        {
            // Duplicates are not checked here; the ModuleEntry setter returns early when the value
            // is unchanged, so it never adds the same entry twice.
            moduleEntries.Add(entry);
        }

        public void RemoveModuleEntry(ModuleEntry entry)
        {
            // Removes the first matching entry and does nothing if the entry is absent.
            moduleEntries.Remove(entry);
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);
            // Cast 'source' to LogicalConnection type
            var sourceLogicalConnection = (LogicalConnection)source;

            // Only the designator is copied; the module entry list is left alone, because entries
            // attach themselves through their own Connection setter.
            Designator = sourceLogicalConnection.Designator;
        }
    }

}
