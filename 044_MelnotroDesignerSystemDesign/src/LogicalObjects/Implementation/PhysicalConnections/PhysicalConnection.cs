/*
 * Base for physical connections. Each is a parametrized object with a designator and one net that
 * supplies its pins, and subclasses say which connection type they are and which net they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections
{
    public abstract class PhysicalConnection : ParametrizedObject
    {
        public PhysicalConnection(int id) : base(id)
        {
        }

        public override LogicalObjectKind Kind { get { return LogicalObjectKind.PhysicalConnection; } }

        public abstract PhysicalConnectionType ConnectionType { get; }

        public abstract BaseNet Net { get; }

        public string Designator { get; set; }

        /// <summary>
        /// Empty rather than null when the subclass has no net yet.
        /// </summary>
        public IEnumerable<Pin> Pins { get { return Net?.Pins ?? Enumerable.Empty<Pin>(); } }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            var typedSource = (PhysicalConnection)source;

            // Copies only the designator, on top of the base assignment.
            Designator = typedSource.Designator;
        }
    }
}
