/*
 * Generates a designator for a physical connection and writes it into its Designator property
 * through the deferred-change base. The designator is built from the logical connection container
 * given to the constructor and a prefix that depends on the connection type. For example, a Wire
 * uses the prefix "W", while every other type uses an empty prefix.
 */
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class GenPhysicalConnectionDesignatorCommand : DeferredPropertyChangeCommand<PhysicalConnection, string>
    {
        /// <summary>
        /// Container passed straight to the generator; the designator is derived from it, not from
        /// the physical connection.
        /// </summary>
        readonly IContainer<EntriesConnection> logicalConnection;

        public GenPhysicalConnectionDesignatorCommand(PhysicalConnection physicalConnection, IContainer<EntriesConnection> logicalConnection) : base(physicalConnection)
        {
            this.logicalConnection = logicalConnection;
        }

        private PhysicalConnection PhysicalConnection => Object;
        protected override Expression<Func<PhysicalConnection, string>> Projection => pc => pc.Designator;

        private string GetPrefix()
        {
            if (PhysicalConnection.ConnectionType == PhysicalConnectionType.Wire)
            {
                return "W";
            }
            return string.Empty;
        }

        protected override string GetNewValue() => Generator.GenPhysicalConnectionDesignator(logicalConnection, GetPrefix());
    }
}
