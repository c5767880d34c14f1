/*
 * Describes a net label whose bus index falls outside the bus range, and ties together the bus
 * link, the net link and the label. Description splits the label text into a prefix and an index;
 * for example, a split of ("D", "9") gives "Bus index out of range on D Index = 9". The document
 * path and the sort key both come from the label.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class BusIndexOutOfRange : SchViolation
    {
        private readonly ConnectionLink bus;
        private readonly ConnectionLink net;
        private readonly NetLabel netLabel;

        public BusIndexOutOfRange(TErrorKind errorKind, ConnectionLink bus, ConnectionLink net, NetLabel netLabel) : base(
            errorKind, RT_Workspace.TConnectionCode.CC_NoReport, RT_Workspace.TConnectionCode.CC_NoReport)
        {
            this.bus = bus;
            this.net = net;
            this.netLabel = netLabel;
        }

        public override string Description()
        {
            (string prefix, string index) = netLabel.Text.GetDesignatorPrefixAndIndex();
            return "Bus index out of range on " + prefix +  " Index = " + index;
        }

        public override string DocumentPath() => this.netLabel.GetSchematicFilePath();

        /// <summary>
        /// Builds a new array on each read, listing the bus, then the net, then the label.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => new CoreObject[] { this.bus, this.net, this.netLabel };

        protected override string OrderByValue => this.netLabel.GetName();
    }
}
