/*
 * An entry on the module side. It refers to a logical connection and to a linked component. Its
 * Connection setter keeps the connection's ModuleEntries list in step: it detaches the entry from
 * the old connection before attaching it to the new one. Assign copies the shared entry state and
 * the system flag.
 */
using System;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries
{
    public class ModuleEntry : BaseEntry
    {
        public ModuleEntry(int id)
            : base(id) { }

        public override LogicalObjectKind Kind => LogicalObjectKind.ModuleEntry;

        public bool IsSystem { get; set; }

        private LogicalConnection connection;

        public LogicalConnection Connection
        {
            get
            {
                return connection;
            }

            set
            {
                // Returning early on the same value keeps the entry from being added twice to one
                // connection's list.
                if (connection == value)
                    return;

                // Detaching first and then attaching means setting null only removes the entry,
                // and switching connections leaves it in exactly one list.
                connection?.RemoveModuleEntry(this);
                connection = null;
                value?.AddModuleEntry(this);
                connection = value;
            }
        }

        public override LogicalConnection GetConnection()
             => Connection;

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);
            // Cast 'source' to ModuleEntry type
            var sourceModuleEntry = (ModuleEntry)source;

            // Only IsSystem is copied here; Connection and LinkedComponent are not, so a copy
            // stays unattached until they are set.
            IsSystem = sourceModuleEntry.IsSystem;
        }

        /// <summary>
        /// Sets the component currently linked to the entry
        /// </summary>
        public Component LinkedComponent { get; set; }

        protected override BaseLogicalObject CreateClone(int id)
            => new ModuleEntry(id);
    }
}
