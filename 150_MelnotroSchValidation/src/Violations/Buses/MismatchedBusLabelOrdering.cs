/*
 * Reports a bus connection link whose naming objects mix low-value-first and high-value-first
 * ordering. The constructor collects both groups into NamingObjects, putting low-first before
 * high-first. Description names the link through the first naming object, so that name comes from
 * the low-first group whenever the group has entries.
 */
using RT_Workspace;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Rt_Util;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class MismatchedBusLabelOrdering : BusNamingViolationBase
    {
        public MismatchedBusLabelOrdering(TErrorKind errorKind, CompiledData compiledData,
            ConnectionLink connectionLink, IReadOnlyMultiMap<TBusKind, CoreObject> busKindToNamingObjects) : base(
            errorKind, compiledData, connectionLink)
        {
            this.NamingObjects.AddRange(busKindToNamingObjects[TBusKind.eBusKindLowValueFirst]);
            this.NamingObjects.AddRange(busKindToNamingObjects[TBusKind.eBusKindHighValueFirst]);
        }

        public override string Description()
        {
            return "Mismatched bus ordering on " +
                   GetConnectionLinkName(this.ConnectionLink, this.CompiledData, this.NamingObjects[0])
                   + " Low value first and High value first";
        }
    }
}
