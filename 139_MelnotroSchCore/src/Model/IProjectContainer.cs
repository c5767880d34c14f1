/*
 * Declares the contract for a container of a loaded project. It exposes the project's library
 * cache, variants, current variant id, annotations, options, type, load and import flags and
 * constraints data. It also adds operations for registering compilation callbacks and unique-id
 * mappings, running an action against a schematic builder, replacing variants and sending harness
 * notifications. Because it extends two other interfaces, an implementer must satisfy their
 * members as well.
 */
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Model;
public interface IProjectContainer : IOriginalProjectProvider, IConstraintsDataEditor
{
    LibraryCache LibraryCache { get; set; }
    IReadOnlyList<ProjectVariant> Variants { get; }
    ProjectVariantId CurrentProjectVariantId { get; }
    Annotations Annotations { get; set; }
    ProjectOptions ProjectOptions { get; set; }
    ProjectType ProjectType { get; set; }
    bool IsProjectLoaded { get; }
    bool IsImportUnderway { get; }
    ConstraintsData ConstraintsData { get; }

   /// <summary>
   /// Callers that omit actionId pass ActionId.eCommonAction.
   /// </summary>
   void RegisterCompilationNotification(Action action, int projectVersion, CompileNotificationType type, ActionId actionId = ActionId.eCommonAction);

    /// <summary>
    /// Each tuple pairs a version and a project file path with a read-only list of mappings.
    /// </summary>
    void RegisterUniqueIdMappings(IEnumerable<(int version, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> mappings)> uniqueIdMappings);
    void ExecuteUsingSchematicBuilder(string schematicFilePath, Action<SchematicBuilder> action);
    Melnotro.Sch.Core.Interfaces.IGetObjectsByPhysicalName GetObjectsByPhysicalNameProvider();
    void SetProjectVariants(IReadOnlyList<ProjectVariant> projectVariants, bool requestCompilation);
    bool NeedsFullCompilationBeforeClosure();

    void NotifyAboutHarnessDefinitionsRefresh();
    void NotifyAboutHarnessFileRemoval(string harnessFilePath);
}
