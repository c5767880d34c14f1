/*
 * Finds the connections in a harness definition's document that are harness connections whose
 * HarnessDefinition equals that definition. It can also join their designators with ", " for
 * display. A connection with no definition counts as not matching, and with no matches the joined
 * string is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class HarnessDefinitionHelper
    {
        internal static IEnumerable<HarnessConnection> GetHarnessConnections(this HarnessDefinition definition)
        {
            return definition.Document.Connections.OfType<HarnessConnection>().Where(c => c.HarnessDefinition?.Equals(definition) ?? false);
        }

        internal static string GetHarnessDesignators(this HarnessDefinition definition)
        {
            return String.Join(", ", definition.GetHarnessConnections().Select(c => c.Designator));
        }
    }
}
