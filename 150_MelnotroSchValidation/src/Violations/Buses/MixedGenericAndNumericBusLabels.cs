/*
 * Reports a bus link where generic labels are mixed with numeric labels, either low-value-first or
 * high-value-first. The constructor appends each present group to NamingObjects together with its
 * kind string, in the order low-first, high-first, generic. Description joins those strings after
 * the link name, which is taken from the first naming object.
 */
using System.Collections.Generic;
using RT_Workspace;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Rt_Util;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class MixedGenericAndNumericBusLabels : BusNamingViolationBase
    {
        private readonly List<string> busKindsStrings = new List<string>(3);

        public MixedGenericAndNumericBusLabels(TErrorKind errorKind, CompiledData compiledData,
            ConnectionLink connectionLink, IReadOnlyMultiMap<TBusKind, CoreObject> busKindToNamingObjects) : base(
            errorKind, compiledData, connectionLink)
        {
            // The numeric groups are added only when present. With just high-first and generic
            // labels, the strings are high-first then generic, and the link is named from a
            // high-first object.
            if (busKindToNamingObjects.TryGetValue(TBusKind.eBusKindLowValueFirst, out IReadOnlyList<CoreObject> asc))
            {
                this.NamingObjects.AddRange(asc);
                this.busKindsStrings.Add(RT_Workspace.Consts.cBusKindStrings[TBusKind.eBusKindLowValueFirst]);
            }

            if (busKindToNamingObjects.TryGetValue(TBusKind.eBusKindHighValueFirst, out IReadOnlyList<CoreObject> desc))
            {
                this.NamingObjects.AddRange(desc);
                this.busKindsStrings.Add(RT_Workspace.Consts.cBusKindStrings[TBusKind.eBusKindHighValueFirst]);
            }

            // The generic group is read without a presence check and is always appended last, so
            // its kind string ends the list.
            this.NamingObjects.AddRange(busKindToNamingObjects[TBusKind.eBusKindGeneric]);
            this.busKindsStrings.Add(RT_Workspace.Consts.cBusKindStrings[TBusKind.eBusKindGeneric]);
        }

        public override string Description()
        {
            return "Mismatched generic and numeric bus labeling on " +
                   GetConnectionLinkName(this.ConnectionLink, this.CompiledData, this.NamingObjects[0]) + " " +
                   GetMultipleValuesString(this.busKindsStrings);
        }
    }
}
