using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;

/// <summary>
/// Schedules a refresh of open documents when the multi-part naming setting changes or when
/// schematic content requires one.
/// </summary>
public class OpenDocumentsViewUpdaterPlugin : IPreCompilerPlugin
{
    private MultiPartNaming prevMultiPartNamingOptionValue;

    public string Name => "OpenDocumentsViewUpdater";

    public OpenDocumentsViewUpdaterPlugin(IGlobalSettings globalSettings)
    {
        prevMultiPartNamingOptionValue = globalSettings.GetMultiPartNaming();
    }

    public void Execute(PreCompilerPluginsInput input, PreCompilerPluginsResult result)
    {
        MultiPartNaming multiPartNamingOptionValue = input.GlobalSettings.GetMultiPartNaming();

        // A change in naming refreshes every open document, so the per-document checks are skipped
        // for this run.
        if (multiPartNamingOptionValue != prevMultiPartNamingOptionValue)
        {
            input.ProjectContainer.RegisterCompilationNotification(
                () => IoCProvider.Resolve<ISchDynamicCompilatorExt>().RefreshOpenDocuments(refreshConnections: false),
                input.Project.Version,
                CompileNotificationType.ePreCompile
            );

            prevMultiPartNamingOptionValue = multiPartNamingOptionValue;

            return;
        }

        // The list is created only when at least one document needs a refresh, and a null list
        // means no notification is registered.
        List<string> documentsToRefreshFilePaths = null;
        // Null when there is no previous project adapter; in that case no block-mapping comparison
        // can report a change.
        ISchematicsCollection oldSchematics = input.ProjectContainer.ProjectAdapter?.Schematics;

        void AddDocumentToRefreshFilePath(string documentsToRefreshFilePath) {
            documentsToRefreshFilePaths ??= [];

            documentsToRefreshFilePaths.Add(documentsToRefreshFilePath);
        }

        foreach (SchematicData newSchematic in input.Project.Schematics.Values)
        {
            if (DoesSchematicNeedRefreshBasedOnItsContent(newSchematic, oldSchematics))
            {
                AddDocumentToRefreshFilePath(newSchematic.GetFilePath());
            }
        }

        ElectronicsSystemDesignDocumentData newEsdDocument = input.Project.ElectronicsSystemDesignDocument;

        // A changed system design document is always refreshed, whatever its content.
        if (newEsdDocument is not null && newEsdDocument.OriginalState == SchematicDataState.Changed)
        {
            AddDocumentToRefreshFilePath(newEsdDocument.GetFilePath());
        }

        if (documentsToRefreshFilePaths is not null)
        {
            input.ProjectContainer.RegisterCompilationNotification(
                () => IoCProvider.Resolve<ISchDynamicCompilatorExt>().RefreshOpenDocuments(
                    documentsToRefreshFilePaths,
                    refreshConnections: false
                ),
                input.Project.Version,
                CompileNotificationType.ePreCompile
            );
        }
    }

    private static bool DoesSchematicNeedRefreshBasedOnItsContent(
        SchematicData newSchematic,
        ISchematicsCollection oldSchematics
    )
    {
        return newSchematic.OriginalState == SchematicDataState.Changed &&
               // The schematic contains any texts with links -> we have to refresh the doc to check if the links
               // were changed or not
               (newSchematic.HasAnyTextsWithLinks() ||
                // The schematic contains any schematic blocks producing power objects for which the compiler found
                // new or differenced connectives names -> we have to refresh the doc to update those power objects
                // appropriately
                HasSchematicAnySchematicBlockWithUpdatedPowerObjectsNameMappings(newSchematic, oldSchematics));
    }

    private static bool HasSchematicAnySchematicBlockWithUpdatedPowerObjectsNameMappings(
        SchematicData newSchematic,
        ISchematicsCollection oldSchematics
    )
    {
        // A schematic that is missing from the old collection reports no mapping change.
        if (oldSchematics is null || !oldSchematics.TryGet(newSchematic.Id, out SchematicData oldSchematic))
        {
            return false;
        }

        // Optimization: If the schematics doesn't contain the same amount of
        // schematic blocks, we don't need to enumerate the schematics blocks and
        // compare them
        int numberOfSchematicBlocksInNewSchematic = newSchematic.GetObjectsByType<SchematicBlock>().Count();

        if (numberOfSchematicBlocksInNewSchematic !=
            oldSchematic.GetObjectsByType<SchematicBlock>().Count())
        {
            return true;
        }

        // Optimization: There are no schematic blocks in the new version of the
        // schematic -> we don't need to compare them
        if (numberOfSchematicBlocksInNewSchematic == 0)
        {
            return false;
        }

        foreach (SchematicBlock newSchematicBlock in newSchematic.GetObjectsByType<SchematicBlock>())
        {
            if (oldSchematic.GetObject(newSchematicBlock.Id) is not SchematicBlock oldSchematicBlock)
            {
                return true;
            }

            IReadOnlyDictionary<string, string> oldPowerObjectsNameMappings = oldSchematicBlock.PowerObjectsNameMappings;
            IReadOnlyDictionary<string, string> newPowerObjectsNameMappings = newSchematicBlock.PowerObjectsNameMappings;

            // Optimization: If the schematic block doesn't contain the same amount of
            // power objects name mappings, we don't need to compare the mappings.
            if (oldPowerObjectsNameMappings.Count != newPowerObjectsNameMappings.Count)
            {
                return true;
            }

            // Equal counts plus every old key found in the new mapping with the same value,
            // ignoring case, means the mappings are equal.
            foreach ((string powerObjectName, string powerPortName) in oldPowerObjectsNameMappings)
            {
                if (!newPowerObjectsNameMappings.TryGetValue(powerObjectName, out string newPowerPortName) ||
                    !newPowerPortName.EqualsIgnoreCase(powerPortName))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
