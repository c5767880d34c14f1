/*
 * For each functional block in the electronics system design document, builds a function record
 * and binds each key component to an implementing component from the implementation compilation.
 * It then collects the file paths of the schematics named by the block, plus every child schematic
 * reachable through the project structure, and adds the function to the design's compiled data. A
 * set shared between the loop and the recursive walk ensures each schematic is visited once per
 * block, so a shared child or a cycle adds its path only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Signals.ElectronicsSystemDesign;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Compilation.Compiler.Processors.ElectronicsSystemDesign;

public class FunctionalBlocksProcessor
{
    /// <summary>
    /// Separates several schematic file names held in one SchematicFileName value, e.g. "a;b" gives
    /// the two names "a" and "b".
    /// </summary>
    private const char SchematicFileNameDelimiter = ';';

    private readonly ElectronicsSystemDesignSignalsCreator signalsCreator;
    private readonly ElectronicsSystemDesignCompiledData compiledData;

    public FunctionalBlocksProcessor(
        ElectronicsSystemDesignSignalsCreator signalsCreator,
        ElectronicsSystemDesignCompiledData compiledData
    )
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    public void Process(CompiledData implCompiledData)
    {
        foreach (FunctionalBlock functionalBlock in compiledData.EsdDocument.GetObjectsByType<FunctionalBlock>())
        {
            ProcessFunctionalBlock(functionalBlock, implCompiledData);
        }
    }

    private void ProcessFunctionalBlock(FunctionalBlock functionalBlock, CompiledData implCompiledData)
    {
        ElectronicsSystemDesignFunctionInfo function = signalsCreator.CreateFunction(functionalBlock);

        foreach (ElectronicsSystemDesignKeyComponentInfo keyComponent in function.KeyComponents)
        {
            // When several components implement one key component, the one whose physical
            // designator is smallest under AlphaNumericComparatorFast wins, so the choice does not
            // depend on enumeration order. If there are none, MinBy yields null and Implementation
            // is left untouched.
            var implementingComponent = implCompiledData
                .GetImplementationsByEsdKeyComponentId(keyComponent.UniqueId)
                .MinBy(impl => impl.FullDesignatorInfo.ComponentPhysicalDesignator, AlphaNumericComparatorFast.Instance);

            if (implementingComponent != null)
            {
                keyComponent.Implementation = implementingComponent;
            }
        }

        // Created lazily and captured by AddProcessedSchematicId, which is also handed to the
        // recursive walk, so one set covers all names of this block. Add returns false for an id
        // already seen.
        HashSet<Layer2Id> processedSchematicsIds = null;

        bool AddProcessedSchematicId(Layer2Id schematicId)
        {
            processedSchematicsIds ??= [];

            return processedSchematicsIds.Add(schematicId);
        }

        string[] schematicFilesNames = functionalBlock.SchematicFileName.Split(
            SchematicFileNameDelimiter
        );

        foreach (string schematicFileName in schematicFilesNames)
        {
            // Lookup uses the name without its extension; names that match no schematic are
            // skipped.
            SchematicData schematicData = implCompiledData.Project.Schematics.Get(
                PathHelper.GetFileNameWithoutExtension(schematicFileName)
            );

            if (schematicData is null)
            {
                continue;
            }

            // The top-level id is marked before recursing, so the walk cannot come back to it
            // through its children.
            if (AddProcessedSchematicId(schematicData.Id))
            {
                AddToFunctionFilePathsOfImplementingSchematicAndItsChildren(
                    function,
                    schematicData,
                    implCompiledData,
                    AddProcessedSchematicId
                );
            }
        }

        // The function is added even when no named schematic matched; it then has no implementing
        // file paths.
        compiledData.AddFunction(function);
    }

    /// <summary>
    /// Depth-first walk. It adds the schematic's own path first, then recurses into each child
    /// whose id the callback accepts. The callback marks an id as it accepts it, which prevents
    /// revisits and stops a cyclic structure from recursing forever.
    /// </summary>
    private void AddToFunctionFilePathsOfImplementingSchematicAndItsChildren(
        ElectronicsSystemDesignFunctionInfo function,
        SchematicData implementingSchematic,
        CompiledData implCompiledData,
        Func<Layer2Id, bool> shouldSchematicBeProcessed
    )
    {
        function.AddImplementingSchematicFilePath(implementingSchematic.GetFilePath());

        foreach (SchematicEntryInfo schematicEntryInfo in implCompiledData
                     .ProjectStructure
                     .GetSchematicChildSchematicsInfos(implementingSchematic.Id))
        {
            // Checked before the schematic lookup, so an id whose schematic is missing is still
            // marked and is not tried again for this block.
            if (!shouldSchematicBeProcessed(schematicEntryInfo.ChildSchematicId))
            {
                continue;
            }

            SchematicData childSchematic = implCompiledData.Project.GetSchematic(
                schematicEntryInfo.ChildSchematicId
            );

            if (childSchematic is not null)
            {
                AddToFunctionFilePathsOfImplementingSchematicAndItsChildren(
                    function,
                    childSchematic,
                    implCompiledData,
                    shouldSchematicBeProcessed
                );
            }
        }
    }
}
