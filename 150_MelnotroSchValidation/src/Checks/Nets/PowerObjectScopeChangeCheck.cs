/*
 * Reports a net or bus link on which a port and a power object are both actively connected.
 * Visit(CompiledData) must run before the link visits, because it sets isEnabled, which turns the
 * check off in strict hierarchical flatten mode. For each qualifying link, the active connected
 * pins are sorted by owner into the shared ports and powers lists. If both lists are non-empty,
 * one violation names the first port and the first power object found.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class PowerObjectScopeChangeCheck : SchematicViolationCheck
    {
        private bool isEnabled;
        /// <summary>
        /// Scratch lists reused for every link to avoid allocating per link; each call clears them
        /// first.
        /// </summary>
        private readonly List<Port> ports = new List<Port>(20);
        private readonly List<PowerObject> powers = new List<PowerObject>(20);

        public PowerObjectScopeChangeCheck()
            : base(TErrorKind.eParamDeclBadData)
        {
        }

        public override void Visit(CompiledData compiledData)
        {
            isEnabled = compiledData.HierarchyMode != TFlattenMode.eFlatten_Hierarchical_Strict;
        }

        public override void Visit(ConnectionLink connectionLink)
        {
            // Because && binds tighter than ||, this returns when the check is disabled or when
            // the link is neither a net nor a bus.
            if (!isEnabled || !connectionLink.Is(ConnectionType.eNet) && !connectionLink.Is(ConnectionType.eBus))
                return;

            ProcessConnection(connectionLink);
        }

        private void ProcessConnection(ConnectionLink connectionLink)
        {
            ports.Clear();
            powers.Clear();

            using (PooledObjectsReturnScope scope = new PooledObjectsReturnScope())
            {
                foreach (PinBase pin in connectionLink.GetConnectedPinsActive(Schematic, scope))
                {
                    // Pins owned by anything other than a port or a power object are ignored.
                    switch (pin.OwnerObject)
                    {
                        case Port port:
                            ports.Add(port);
                            break;
                        case PowerObject powerObject:
                            powers.Add(powerObject);
                            break;
                    }
                }

                // Returning here still disposes the scope. Several ports or powers on one link
                // still produce a single violation.
                if (ports.Count == 0 || powers.Count == 0)
                    return;

                AddViolation(
                        new PowerObjectScopeChange(connectionLink, ports.First(),
                            powers.First()),
                        Suppression.GetNoErcsCollectiveInfo(connectionLink)
                    );
            }
        }
    }
}
