/*
 * Builds differential pair classes and links existing differential pair adapters into them, in one
 * of two ways. In new constraints manager mode, when old mode is not forced, classes come from the
 * non-predefined constraint classes in the compiled constraints data. In that case a class links
 * only to existing pairs whose name and both net names match. Otherwise, when manual net classes
 * are enabled, classes are read from "DifferentialPairClassName" parameters on each pair's
 * positive and negative nets, optionally passed through a dependency resolver. The resulting list
 * is sorted by the base collector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public sealed class DifferentialPairClassAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentFlattenedAdapter documentFlattenedAdapter;
    private readonly bool forceOldConstraintsManagerMode;
    /// <summary>
    /// When null, the pairs are read from the flattened document instead.
    /// </summary>
    private readonly IReadOnlyList<DifferentialPairAdapter>? differentialPairAdaptersToBaseOn;

    private readonly Data.Project.Project.ProjectClassGenOptions classGenOptions;
    /// <summary>
    /// This is set only on the forced-old path while the project is in new mode; otherwise it stays
    /// null and parameter values are used exactly as written.
    /// </summary>
    private ConstraintsDataDependencyResolver<IConstraintDifferentialPairClass>? constraintsDataDependencyResolver;

    public DifferentialPairClassAdaptersCollector(DocumentFlattenedAdapter documentFlattenedAdapter,
        bool forceOldConstraintsManagerMode = false,
        IReadOnlyList<DifferentialPairAdapter>? differentialPairAdaptersToBaseOn = null)
    {
        this.documentFlattenedAdapter = documentFlattenedAdapter;
        this.forceOldConstraintsManagerMode = forceOldConstraintsManagerMode;
        this.differentialPairAdaptersToBaseOn = differentialPairAdaptersToBaseOn;

        classGenOptions = documentFlattenedAdapter.Project.ProjectOptions.ClassGenOptions;
    }

    public IReadOnlyList<DifferentialPairClassAdapter> CollectDifferentialPairClassAdapters()
    {
        List<DifferentialPairClassAdapter> diffPairClassAdapters = new();

        // If neither branch applies, because old mode is in use and manual net classes are off, an
        // empty sorted list is returned.
        if (!forceOldConstraintsManagerMode && documentFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            IConstraintsData constraintsData = documentFlattenedAdapter.Project.CompiledData.ConstraintsData;
            CollectDifferentialPairClassAdaptersFromConstraintsData(constraintsData, diffPairClassAdapters);
        }
        else if (classGenOptions.NetClassManualEnabled)
        {
            // When using the force mode to build Net classes (with old algorithms) we need to prepare the resolver before
            // using the method CollectDifferentialPairClassAdaptersFromParameter
            if (forceOldConstraintsManagerMode && documentFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
            {
                IEnumerable<IConstraintDifferentialPairClass> constraintDifferentialPairClasses =
                    documentFlattenedAdapter.Project.CompiledData.ConstraintsData.ConstraintDifferentialPairClasses;

                constraintsDataDependencyResolver = new ConstraintsDataDependencyResolver<IConstraintDifferentialPairClass>(constraintDifferentialPairClasses);
            }

            // Both nets of each pair are scanned, so a class named on both nets receives an
            // AddDifferentialPair call from each net.
            foreach (IDifferentialPair diffPair in GetDifferentialPairsToBaseOn())
            {
                CollectDifferentialPairClassAdaptersFromNet(diffPair.DM_PositiveNet(), diffPair, diffPairClassAdapters);
                CollectDifferentialPairClassAdaptersFromNet(diffPair.DM_NegativeNet(), diffPair, diffPairClassAdapters);
            }
        }

        SortObjectClassAdapters(diffPairClassAdapters);

        return diffPairClassAdapters;
    }

    /// <summary>
    /// Collects differential pair class adapters from the provided constraints data and  adds them to the list.
    /// The differential pairs to base on are retrieved using <see cref="GetDifferentialPairsToBaseOn"/>.
    /// </summary>
    /// <param name="constraintsData">An object containing the constraint classes.</param>
    /// <param name="diffPairClasses">The list of differential pair classes.</param>
    private void CollectDifferentialPairClassAdaptersFromConstraintsData
    (
        IConstraintsData constraintsData,
        List<DifferentialPairClassAdapter> diffPairClasses
    )
    {
        // The list is built once, so the matching below does not enumerate the document's pairs
        // again for every constraint pair.
        var differentialPairAdaptersToBaseOn = GetDifferentialPairsToBaseOn().ToList();

        foreach (IConstraintDifferentialPairClass constraintClass in constraintsData.ConstraintDifferentialPairClasses)
        {
            // Skip predefined constraint classes
            if (constraintClass.IsPredefined)
            {
                continue;
            }

            // The class is created with the schematic-less flag before any pair is matched, so a
            // class can end up with no pairs.
            DifferentialPairClassAdapter classAdapter = GetOrCreateDifferentialPairClassAdapter(constraintClass.Name, diffPairClasses,
                true);

            foreach (var constraintDiffPairId in constraintClass.ConstraintDifferentialPairsIds)
            {

                // A pair id is skipped when it does not resolve to a constraint pair, or when
                // either of its net ids has no flattened net name.
                if (constraintsData
                    .TryGetConstraintDifferentialPairById(constraintDiffPairId, out IConstraintDifferentialPair? diffPair)
                    && constraintsData.ConstraintNetId2FlattenedNetName.TryGetValue(diffPair.PositiveConstraintNetId, out string? positiveNetName)
                    && constraintsData.ConstraintNetId2FlattenedNetName.TryGetValue(diffPair.NegativeConstraintNetId, out string? negativeNetName)
                    )
                {
                    // A match needs the same pair name and the same positive and negative net
                    // names, all compared ignoring case; a pair whose nets are swapped does not
                    // match. A found pair that is not a DifferentialPairAdapter becomes null
                    // through the cast and is skipped.
                    var doesDiffPairAlreadyExistInAdapters = differentialPairAdaptersToBaseOn.FirstOrDefault(d => d.DM_Name().Equals(diffPair.Name, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(d.DM_PositiveNet()?.DM_NetName(), positiveNetName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(d.DM_NegativeNet()?.DM_NetName(), negativeNetName, StringComparison.OrdinalIgnoreCase))
                        as DifferentialPairAdapter;

                    if (doesDiffPairAlreadyExistInAdapters != null)
                    {
                        classAdapter.AddDifferentialPair(doesDiffPairAlreadyExistInAdapters, doesDiffPairAlreadyExistInAdapters.DM_Name());
                    }
                }
            }
        }
    }

    private IEnumerable<IDifferentialPair> GetDifferentialPairsToBaseOn()
    {
        // A supplied list takes precedence; otherwise the document's pairs are enumerated through
        // its count and indexer.
        return differentialPairAdaptersToBaseOn
            ?? UDMUtils.GetObjects(
                documentFlattenedAdapter.DM_DifferentialPairCount(),
                documentFlattenedAdapter.DM_DifferentialPairs);
    }

    private void CollectDifferentialPairClassAdaptersFromNet(
        INet? net,
        IDifferentialPair diffPair,
        List<DifferentialPairClassAdapter> diffPairClasses)
    {
        if (net == null)
        {
            return;
        }

        foreach (IParameter parameter in UDMUtils.GetObjects(net.DM_ParameterCount(), net.DM_Parameters))
        {
            CollectDifferentialPairClassAdaptersFromParameter(parameter, diffPair, diffPairClasses);
        }
    }

    private void CollectDifferentialPairClassAdaptersFromParameter(
        IParameter parameter,
        IDifferentialPair diffPair,
        List<DifferentialPairClassAdapter> diffPairClasses)
    {
        // Only parameters with this name, ignoring case, define classes; all others are ignored.
        if (!"DifferentialPairClassName".Equals(parameter.DM_Name(), StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // The resolver may replace the value with the names of the constraint classes that observe
        // this parameter; for example, a parameter observed by classes A and B yields "A,B"
        // whatever it holds. It also records the name mapping. The result is split into individual
        // names by CreateClassNameList.
        string classNames = constraintsDataDependencyResolver?.GetClassesNamesToUse(parameter) ?? parameter.DM_Value();

        foreach (var diffPairClassName in CreateClassNameList(classNames))
        {
            DifferentialPairClassAdapter diffPairClassAdapter;

            diffPairClassAdapter = GetOrCreateDifferentialPairClassAdapter(diffPairClassName, diffPairClasses, false);

            diffPairClassAdapter.AddDifferentialPair(diffPair as DifferentialPairAdapter, diffPair.DM_Name());

            // Each class records the unique id of the defining parameter. When the parameter is a
            // ParameterAdapter, the class also records every net item directive among that
            // parameter's original owners.
            diffPairClassAdapter.AddDefiningParameterUniqueId(parameter.DM_UniqueId());

            if (parameter is ParameterAdapter paramAdapter)
            {
                foreach (var ownerObject in paramAdapter.GetOriginalOwnerObjects())
                {
                    if (ownerObject is NetItemDirectiveAdapter directiveAdapter)
                    {
                        diffPairClassAdapter.AddOwnerDirective(directiveAdapter);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lookup ignores case. The schematic-less flag only takes effect when a class is created, so
    /// an existing class keeps the flag it was first created with.
    /// </summary>
    private DifferentialPairClassAdapter GetOrCreateDifferentialPairClassAdapter(string diffPairClassName, List<DifferentialPairClassAdapter> diffPairClasses, bool isSchematicLessAdapter)
    {
        DifferentialPairClassAdapter? diffPairClassAdapter;
        diffPairClassAdapter = diffPairClasses.Find(diffPairClassItem =>
            string.Equals(diffPairClassItem.Name, diffPairClassName, StringComparison.OrdinalIgnoreCase));

        if (diffPairClassAdapter == null)
        {
            diffPairClassAdapter = new DifferentialPairClassAdapter(Layer3Id.Create(), diffPairClassName, documentFlattenedAdapter, isSchematicLessAdapter);

            diffPairClasses.Add(diffPairClassAdapter);
        }

        return diffPairClassAdapter;
    }
}
