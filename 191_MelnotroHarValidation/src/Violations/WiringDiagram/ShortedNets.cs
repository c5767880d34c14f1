/*
 * Warns of shorted nets (WARN_Har_ShortedNets), reported against one wire network. That network
 * supplies the document path and is the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class ShortedNets(HarnessWireNetwork shortedNetwork) : HarnessViolation(TErrorKind.WARN_Har_ShortedNets)
    {
        private readonly HarnessWireNetwork shortedNetwork = shortedNetwork;

        public override string Description()
        {
            // This is fixed text with no format argument, so which nets are involved is conveyed
            // only through the network object.
            return Resources.ShortedNetsDescription;
        }

        public override string DocumentPath()
        {
            return shortedNetwork.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return shortedNetwork; }
        }
    }
}
