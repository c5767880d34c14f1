/*
 * Evaluates a formula on a schematic graphic object against the project that owns the object's
 * sheet. It resolves the dynamic compiler, the project watcher and, when the sheet has a current
 * room, the physical document's hierarchy path. It then gathers the current variant and any
 * constraint-manager parameters and passes all of them to a SchematicParametersProvider for
 * FormulaEvaluatorUtils. The project reference and the no-GUI flag are resolved on first use and
 * then kept for later calls.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Layer2Base;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Managers;
using RT_Workspace;
using ISchDynamicCompilator = Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public class SchematicParameterEvaluator : ParameterEvaluator, ISchematicParameterEvaluator
{
    /// <summary>
    /// Resolved from the IoC container by InitProjectReference on first use; read only after that
    /// call.
    /// </summary>
    private IProjectReference projectReference;
    /// <summary>
    /// Null until GetCurrentProjectVariant first runs; after that it holds the resolved global
    /// setting.
    /// </summary>
    private bool? noGuiMode;
        
    /// <summary>
    /// Each missing link in the chain (no owner sheet, a different compiler implementation, no
    /// owner project path, or a document not found in the project data) makes the result null
    /// instead of an evaluated value.
    /// </summary>
    protected override string Evaluate(SchGraphicalObject graphicalObject, string formula)
    {
        if (((SchDocument)graphicalObject.GetState_OwnerSchDocument()) is { } ownerSchDocument)
        {
            if (IoCProvider.Resolve<ISchDynamicCompilator>() is DynamicCompilerChangesWatcher dynamicCompilatorChangesWatcher)
            {
                string ownerProjectPath = dynamicCompilatorChangesWatcher.GetOwnerProjectPath(ownerSchDocument.GetState_DocumentName());
                if (!string.IsNullOrEmpty(ownerProjectPath))
                {
                    var hierarchyPath = HierarchyPath.Empty;
                    string roomName = ownerSchDocument.GetCurrentRoomName();
                    // Without a room name the hierarchy path stays HierarchyPath.Empty. With one,
                    // it is taken from the matching physical document, if that document is a
                    // DocumentPhysicalAdapter.
                    if (roomName.Length != 0)
                    {
                        InitProjectReference();
                        if (projectReference.GetPhysicalDocument(ownerProjectPath, ownerSchDocument.GetState_DocumentName(), roomName) is DocumentPhysicalAdapter documentPhysicalAdapter)
                        {
                            hierarchyPath = documentPhysicalAdapter.HierarchyPath;
                        }
                    }

                    //force load if not loaded yet
                    var projectWatcher = dynamicCompilatorChangesWatcher.GetOrAddProjectWatcher(ownerProjectPath);
                    var projectData = projectWatcher.GetProjectData();
                    var doc = projectData.GetSchDocumentByPath(ownerSchDocument.GetState_DocumentName());
                    ProjectVariant currentProjectVariant = GetCurrentProjectVariant(projectData.Owner);
                    // Constraint parameters are collected before the document check, so this
                    // lookup runs even when the method later returns null.
                    var constraintParameters = CollectConstraintParameters(ownerProjectPath, projectData.Owner.ConstraintsData, graphicalObject);
                    if (doc != null)
                    {
                        IProjectContainer projectContainer = projectData.Owner;
                        var parametersProvider = new SchematicParametersProvider(graphicalObject, projectData, doc, hierarchyPath,
                            projectContainer.ProjectOptions, projectContainer.Annotations, currentProjectVariant, constraintParameters, projectContainer);
                        return FormulaEvaluatorUtils.Evaluate(formula, parametersProvider);
                    }
                }
            }
        }

        return null;
    }

    private void InitProjectReference()
    {
        if (projectReference is null)
        {
            projectReference = IoCProvider.Resolve<IProjectReference>();
        }
    }

    /// <summary>
    /// In no-GUI mode the variant id comes from the original project's variant manager, falling
    /// back to NoVariations when it has no current variant. Otherwise the container's stored id is
    /// used. The result is null when no variant in the container has that id.
    /// </summary>
    private ProjectVariant GetCurrentProjectVariant(IProjectContainer projectContainer)
    {
        if (!noGuiMode.HasValue)
        {
            noGuiMode = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode();
        }

        var currentProjectVariantId = projectContainer.CurrentProjectVariantId;
        if (noGuiMode.Value)
        {
            IProjectVariant projectVariant = projectContainer.OriginalProject?.DM_VariantManager().DM_CurrentProjectVariant();
            currentProjectVariantId = projectVariant is not null
                ? new ProjectVariantId(projectVariant.DM_UniqueId(), projectVariant.DM_Description())
                : ProjectVariantId.NoVariations;
        }
            
        return projectContainer.Variants.FirstOrDefault(v => v.Id == currentProjectVariantId);
    }

    /// <summary>
    /// Applies only to parameter sets imported to the constraint manager, or to objects held
    /// directly by such a set. The source of the parameters depends on the directive's regular
    /// nets: one net in a differential-pair set gives differential pair parameters, one net
    /// otherwise gives that net's parameters, several nets in a plain set give net class
    /// parameters, and several in a differential-pair set give differential pair class parameters.
    /// Null means there are no constraint parameters.
    /// </summary>
    private IReadOnlyDictionary<string, string> CollectConstraintParameters(string projectPath, ConstraintsData constraintsData, SchGraphicalObject graphicalObject)
    {
        SchParameterSet schParameterSet;
        if (graphicalObject is SchParameterSet parameterSet)
        {
            schParameterSet = parameterSet;
        }
        else if (graphicalObject.Container is SchParameterSet directiveContainer)
        {
            schParameterSet = directiveContainer;
        }
        else
        {
            return null;
        }
            
        if (!schParameterSet.GetState_IsImportedToConstraintManager())
        {
            return null;
        }
            
        InitProjectReference();

        if (projectReference.GetFlattenedDocument(projectPath) is not DocumentFlattenedAdapter flattenedDocument)
        {
            return null;
        }
            
        CompiledData compiledData = flattenedDocument.Project.CompiledData;
        var directiveId = schParameterSet.GetState_UniqueId();
        var collector = compiledData.GetObjectsOccurrencesCollector();
        // Nets are looked up on the flattened project using the directive's unique id and the
        // compiled data's occurrences collector. With no nets the method returns null.
        var netAdapters = flattenedDocument.GetRegularNetsOfDirective(directiveId, collector).ToList();
            
        if (netAdapters.IsEmpty())
        {
            return null;
        }

        bool hasSingleNet = netAdapters.Count == 1;
        bool isDifferentialPair = schParameterSet.IsDifferentialPair();

        if (hasSingleNet)
        {
            if (isDifferentialPair)
            {
                return ConstraintManagerParametersUtils.CollectConstraintParametersFromDifferentialPair(constraintsData,
                    ConstraintManagerParametersUtils.GetDifferentialPairParametersUniqueIds(schParameterSet),
                    ConstraintManagerParametersUtils.GetDifferentialPairClassParametersUniqueIds(schParameterSet));
            }

            return ConstraintManagerParametersUtils.CollectConstraintParameters(constraintsData, netAdapters[0]);
        }

        if (!isDifferentialPair)
        {
            return ConstraintManagerParametersUtils.CollectConstraintParametersFromNetClass(constraintsData, ConstraintManagerParametersUtils.GetNetClassParametersUniqueIds(schParameterSet));
        }
        return ConstraintManagerParametersUtils.CollectConstraintParametersFromDifferentialPairClass(constraintsData,
            ConstraintManagerParametersUtils.GetDifferentialPairClassParametersUniqueIds(schParameterSet), true);
    }
}
