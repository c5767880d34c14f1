/*
 * Reports port names that occur more than once in a schematic, but only when the compiled data
 * uses one of the hierarchical scope modes. Visit(CompiledData) must run first to set that flag.
 * Each port visit then asks the schematic's ports collector for every occurrence of the name,
 * drops the masked ones and reports the rest as one group.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    [CheckInfo(TErrorKind.TE_DUPLICATE_PORT)]
    public class DuplicatedPortsCheck(): SchematicViolationCheck(TErrorKind.TE_DUPLICATE_PORT)
    {
        private readonly HashSet<string> checkedNames = new(1103, StringComparer.OrdinalIgnoreCase);
        private bool isOneOfHierarchicalScopes;

        public override void Visit(CompiledData compiledData)
        {
            isOneOfHierarchicalScopes = compiledData.HierarchyMode.IsOneOfHierarchicalScopes();
        }

        public override void Visit(Port port)
        {
            if (!isOneOfHierarchicalScopes)
            {
                return;
            }

            string portName = port.GetName();
            IReadOnlyList<Layer2Id> portObjectIds = Schematic.GetPortsCollector().GetOccurrences(portName);
            // A name enters checkedNames only after it passes the count test, and this class never
            // resets the set, so a reported name is not reported again by the same instance.
            if (portObjectIds.Count <= 1 || !checkedNames.Add(portName))
            {
                return;
            }

            List<Port> ports = [];
            foreach (Layer2Id portObjectId in portObjectIds)
            {
                Port? scopePort = Schematic.GetObject<Port>(portObjectId);
                if (Schematic.IsMasked(scopePort))
                {
                    continue;
                }

                ports.Add(scopePort);
            }

            // For example, three occurrences with two of them masked leave one port, so there is
            // no violation, but the name stays in checkedNames.
            if (ports.Count <= 1)
            {
                return;
            }

            AddViolation(new DuplicatedPorts(RT_Workspace.TErrorKind.TE_DUPLICATE_PORT, portName, ports),
                Suppression.GetNoErcsCollectiveInfo(port));
        }
    }
}
