/*
 * Recomputes the compile-mask display state of schematic objects after a command and reports every
 * object whose stored state changed. If the executor holds any CompileMask or CompileMaskCollapsed
 * change, every object in the schematic is rechecked. Otherwise only changed objects that were not
 * deleted are rechecked. Connections keep one masked flag per segment on their IWire owner. Other
 * objects keep one flag on their IGraphicalObject owner, and a part's pins are checked as well.
 * Each changed owner is invalidated and its id passed to the callback.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using RT_SchDataModel;
using SCHInterfaces;


namespace Melnotro.Sch.Core.Model.ScrapCompile;


public static class CompileMaskPropertiesUpdater
{
    public static void Update(SchematicData schematic, CommandExecutor executor,
        Action<Layer2Id> addUpdatedObjectId)
    {
        // Any change to a compile mask, collapsed or not, forces a full pass; without one, only
        // the surviving changed objects are recalculated.
        if (executor.GetChanges<CompileMask>().Any() || executor.GetChanges<CompileMaskCollapsed>().Any())
        {
            foreach (var schematicObject in schematic.GetObjects())
                Update(schematicObject, schematic, addUpdatedObjectId);
        }
        else
        {
            foreach (var schematicObject in executor.GetChanges(change => !change.IsDeleted)
                         .Select(change => change.GetObject()))
                Update(schematicObject, schematic, addUpdatedObjectId);
        }
    }


    private static void Update(SchematicObject schematicObject, SchematicData schematic,
        Action<Layer2Id> addUpdatedObjectId)
    {
        if (schematicObject is Connection connection)
        {
            Update(connection, schematic, addUpdatedObjectId);
            return;
        }

        // Objects with no SchData, or whose owner is not graphical, have nowhere to store the flag
        // and are skipped.
        if (schematicObject.SchData?.GetOwner() is not IGraphicalObject graphicalObject)
            return;
        
        var part = schematicObject as PartBase;
        
        var isCompileMasked = 
            CompileMaskPropertiesCalculator.CalculateCompilationMasked(schematicObject, schematic);
        // The state is written only on a real difference, so objects that did not change are
        // neither invalidated nor reported.
        if (isCompileMasked != graphicalObject.GetState_CompilationMasked())
        {
            graphicalObject.SetState_CompilationMasked(isCompileMasked);
            graphicalObject.GraphicallyInvalidate();
            addUpdatedObjectId(schematicObject.Id);

            // When a part's own flag flips, its pins from GetPinsBase(false) are reported too. A
            // pin is included if it has SchData or is a HarnessConnectorOutput.
            part?.GetPinsBase(false)
                .Where(pinBase => pinBase.GetSchData() != null || pinBase is HarnessConnectorOutput)
                .ForEach(pinBase => addUpdatedObjectId(pinBase.Id));
        }

        // The pins of a masked part are not checked one by one. Each pin of an unmasked part gets
        // its own check.
        if (part == null || isCompileMasked)
            return;
        
        foreach (var pinBase in part.GetPinsBase(true))
        {
            // A pin without a graphical owner is not recalculated, but a HarnessConnectorOutput is
            // still reported whenever its part is visited.
            if (pinBase.GetSchData()?.GetOwner() is not IGraphicalObject pinGraphicalObject)
            {
                if (pinBase is HarnessConnectorOutput)
                    addUpdatedObjectId(pinBase.Id);
                continue;
            }

            var isPinCompileMasked = 
                CompileMaskPropertiesCalculator.CalculateCompilationMasked(pinBase, schematic);
            if (isPinCompileMasked != pinGraphicalObject.GetState_CompilationMasked())
            {
                pinGraphicalObject.SetState_CompilationMasked(isPinCompileMasked);
                pinGraphicalObject.GraphicallyInvalidate();
                addUpdatedObjectId(pinBase.Id);
            }
        }
    }


    private static void Update(Connection connection, SchematicData schematic, Action<Layer2Id> addUpdatedObjectId)
    {
        if (connection.SchData?.GetOwner() is not IWire wire)
            return;


        // The index is incremented before use, so segments are numbered from 1: the first segment
        // is passed as index 1.
        var segmentIndex = 0;
        var anythingChanged = false;

        foreach (var segment in connection.GetSegments(true))
        {
            segmentIndex++;

            var isCompileMasked = 
                CompileMaskPropertiesCalculator.CalculateCompilationMaskedSegment(segment, schematic);
            if (isCompileMasked != wire.GetState_CompilationMaskedSegment(segmentIndex))
            {
                wire.SetState_CompilationMaskedSegment(segmentIndex, isCompileMasked);
                anythingChanged = true;
            }
        }

        // The wire is invalidated and reported once, however many of its segments changed.
        if (anythingChanged)
        {
            wire.GraphicallyInvalidate();
            addUpdatedObjectId(connection.Id);
        }
    }
}
