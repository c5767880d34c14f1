/*
 * Runs a quick compile pass on a schematic whose state allows it, letting a fixed sequence of
 * property updaters write through the command executor and report the objects they changed. The
 * ids are gathered without duplicates through a local callback and returned. When nothing changed
 * or the state check fails, a shared empty list is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using NLog;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Model.ScrapCompile;

public static class ScrapCompiler
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly IReadOnlyList<Layer2Id> EmptyUpdatedObjectsIds = Array.Empty<Layer2Id>();

    public static IReadOnlyList<Layer2Id> PerformScrapCompile(SchematicData schematic, CommandExecutor executor,
        ConnectionLinker oldConnectionLinker)
    {
        List<Layer2Id> updatedObjectsIds = null;

        void AddToUpdatedObjectsIds(Layer2Id updatedObjectId)
        {
            updatedObjectsIds ??= [];
            if (!updatedObjectsIds.Contains(updatedObjectId))
            {
                updatedObjectsIds.Add(updatedObjectId);
            }
        }

        if (schematic.IsInStateThatSupportsScrapCompile(out ISheet sheet))
        {
            var sw = Stopwatch.StartNew();

            CompileMaskPropertiesUpdater.Update(schematic, executor, AddToUpdatedObjectsIds);

            // Snapshot of the ids from the mask pass only: the harness and ports updaters receive
            // this copy, while later additions go to the live list.
            var updatedObjectsIdsList = updatedObjectsIds?.ToList();
            var updatedObjectsIdsReadOnlyList = updatedObjectsIdsList ?? EmptyUpdatedObjectsIds;

            HarnessPropertiesUpdater.Update(schematic, executor, updatedObjectsIdsReadOnlyList, oldConnectionLinker,
                AddToUpdatedObjectsIds);

            PortsConnectedEndsUpdater.Update(schematic, executor, updatedObjectsIdsReadOnlyList, AddToUpdatedObjectsIds);

            ComponentsAllPinCountsUpdater.Update(executor, AddToUpdatedObjectsIds);

            // The sheet is redrawn only if some updater reported a change and the schematic is in
            // post-compile state.
            if (updatedObjectsIds != null && schematic.State == SchematicDataState.PostCompile)
            {
                PainterUtils.RedrawSchematic(sheet);
            }

            Logger.Info("({0:s\\.fff} s) Scrap-compile successfully performed on the {1} schematic.", sw.Elapsed,
                schematic.GetFilePath());
        }

        return updatedObjectsIds ?? EmptyUpdatedObjectsIds;
    }
}
