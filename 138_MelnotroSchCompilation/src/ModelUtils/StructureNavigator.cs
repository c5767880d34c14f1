/*
 * Links hierarchical ports and sheet entries in both directions. Upward, from a port to the
 * entries of the sheet symbols that reference the port's schematic. Downward, from a sheet entry
 * to the ports of the schematics its symbol names. Both lookups are lazy iterators, so nothing
 * runs until the results are enumerated, and the Has... methods stop at the first hit through Any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;
using static Melnotro.Sch.Core.ProjectUtils.ProjectUtils;

namespace Melnotro.Sch.Compilation.ModelUtils;

public static class StructureNavigator
{
    public static bool HasPortAnyMatchingSheetEntries(Port port, ProjectStructure structure, ISchematicsCollection schematics)
    {
        return GetSheetEntriesOfPort(port, structure, schematics).Any();
    }

    /// <summary>
    /// Goes through each parent-schematic entry of the port's schematic and looks up the
    /// referencing sheet symbol by id, skipping it when not found. It yields entries whose
    /// designator without repeat equals the port name ignoring case, so "Vcc" matches "VCC". A
    /// schematic used under several symbols yields entries from each of them.
    /// </summary>
    public static IEnumerable<SheetEntry> GetSheetEntriesOfPort(this Port port, ProjectStructure structure, ISchematicsCollection schematics)
    {
        Layer2Id schematicId = port.GetSchematicId();
        IEnumerable<SchematicEntryInfo> schematicEntryInfos = structure.GetSchematicParentSchematicsInfos(schematicId, false);
        foreach (SchematicEntryInfo schematicEntryInfo in schematicEntryInfos)
        {
            SchematicData schematicData = schematics.Get(schematicEntryInfo.ParentSchematicId);
            var sheetSymbol = schematicData.GetObject<SheetSymbol>(schematicEntryInfo.ParentSheetSymbolId);
            string portName = port.GetName();
            if (sheetSymbol is not null)
            {
                foreach (SheetEntry sheetEntry in sheetSymbol.GetSheetEntries().Where(sheetEntry => sheetEntry.GetDesignatorWithoutRepeat().Equals(portName, StringComparison.OrdinalIgnoreCase)))
                {
                    yield return sheetEntry;
                }
            }
        }
    }

    public static bool HasSheetEntryAnyMatchingPorts(SheetEntry sheetEntry, ISchematicsCollection schematics, TFlattenMode projectHierarchyMode)
    {
        return GetPortsOfSheetEntry(sheetEntry, schematics, projectHierarchyMode).Any();
    }

    /// <summary>
    /// Yields nothing unless the hierarchy mode is one of the hierarchical scopes. Schematic names
    /// that the collection does not resolve are skipped.
    /// </summary>
    public static IEnumerable<Port> GetPortsOfSheetEntry(this SheetEntry sheetEntry, ISchematicsCollection schematics, TFlattenMode projectHierarchyMode)
    {
        if (Core.ProjectUtils.ProjectUtils.IsOneOfHierarchicalScopes(projectHierarchyMode))
        {
            IEnumerable<string> schematicNames = sheetEntry.OwnerObject.GetSymbolSchematicNames();
            foreach (string schematicName in schematicNames)
            {
                SchematicData schematic = schematics.Get(schematicName);
                if (schematic is not null)
                {
                    string designator = sheetEntry.GetDesignatorWithoutRepeat();
                    // Which ports count as matching is decided by the schematic's ports collector
                    // for the entry's designator without repeat, and each returned id is resolved
                    // to a Port.
                    IReadOnlyList<Layer2Id> portsOccurrences = schematic.GetPortsCollector().GetOccurrences(designator);
                    foreach (Layer2Id portId in portsOccurrences)
                    {
                        yield return schematic.GetObject<Port>(portId);
                    }
                }
            }
        }
    }
}
