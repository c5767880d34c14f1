/*
 * Shared state for the entries of connections and modules. A designator is either defined or
 * calculated, and the defined one wins. The entry type comes from the runtime layer. Pins are
 * looked up through a helper on every read, and an optional entries connection gives the mated
 * entry on the other side. Subclasses supply the owning connection. Assign copies the designators
 * and entry type.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries
{
    public abstract class BaseEntry : ParametrizedObject
    {
        public BaseEntry(int id)
            : base(id) { }

        public string DefinedDesignator { get; set; }

        public string CalculatedDesignator { get; set; }

        public virtual string Designator
        {
            get
            {
                // An empty defined designator counts as unset: with defined "" and calculated "X3"
                // the result is "X3", and with defined "J1" it is "J1".
                if (string.IsNullOrEmpty(DefinedDesignator))
                {
                    return CalculatedDesignator;
                }
                return DefinedDesignator;
            }
        }

        public Rt_SystemDesign.EntryType EntryType { get; set; }

        public IEnumerable<Pin> Pins
        {
            // Recomputed by EntryHelper on each access rather than stored on the entry.
            get { return EntryHelper.GetPins(this); }
        }

        public EntriesConnection EntriesConnection { get; private set; }

        public void SetEntriesConnection(EntriesConnection entriesConnection)
        {
            EntriesConnection = entriesConnection;
        }

        public BaseEntry MatedEntry
        {
            get
            {
                var connection = EntriesConnection;
                // Null when the entry is not in any entries connection; otherwise the helper
                // returns the entry at the other end.
                return connection == null ? null : EntriesConnectionHelper.GetOtherEntry(connection, this);
            }
        }

        public abstract LogicalConnection GetConnection();

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);
            // Cast 'source' to BaseEntry type
            var sourceEntry = (BaseEntry)source;

            // Assign does not copy EntriesConnection, so a copied entry starts unmated until
            // SetEntriesConnection is called.
            DefinedDesignator = sourceEntry.DefinedDesignator;
            CalculatedDesignator = sourceEntry.CalculatedDesignator;
            EntryType = sourceEntry.EntryType;
        }
        public virtual IEnumerable<string> EnumerateDesignators()
        {
            // Both values are returned as they are, so either may be null or empty, and callers
            // must filter them.
            return new[] { DefinedDesignator, CalculatedDesignator };
        }
    }
}
