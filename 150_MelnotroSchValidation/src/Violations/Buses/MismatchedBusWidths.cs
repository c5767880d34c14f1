/*
 * Reports a bus section whose naming objects disagree on width. The constructor walks the widths
 * in ascending order and appends each width's naming objects and its text. For widths 8 and 4, the
 * list holds "4" then "8", and NamingObjects[0], which names the link in Description, belongs to
 * the narrowest width.
 */
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class MismatchedBusWidths : BusNamingViolationBase
    {
        private readonly List<string> busWidthsStrings;
        public MismatchedBusWidths(TErrorKind errorKind, CompiledData compiledData,
            ConnectionLink connectionLink, IReadOnlyMultiMap<int, CoreObject> busWidthToNamingObjects) : base(errorKind, compiledData, connectionLink)
        {
            this.busWidthsStrings = new List<string>(busWidthToNamingObjects.Count);

            foreach (int busWidth in busWidthToNamingObjects.Keys.OrderBy(width => width))
            {
                this.NamingObjects.AddRange(busWidthToNamingObjects[busWidth]);
                this.busWidthsStrings.Add(busWidth.ToString());
            }
        }

        public override string Description()
        {
            return
                $"Mismatched bus widths on bus section {this.GetConnectionLinkName(this.ConnectionLink, this.CompiledData, this.NamingObjects[0])} ({GetMultipleValuesString(this.busWidthsStrings)})";
        }
    }
}
