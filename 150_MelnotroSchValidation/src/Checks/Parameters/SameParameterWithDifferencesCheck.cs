/*
 * Reports parameters that share a name, compared without regard to case, but differ in kind or in
 * value. There are two scopes: each schematic of a project on its own, or all sub-parts of one
 * part pooled together. Each scope clears the two dictionaries, passes every parameter through
 * Process, then calls Check to raise violations. Process keeps a name's first occurrence aside and
 * builds a container for the name only when a second one appears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Parameters;

using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Parameters;

public class SameParameterWithDifferencesCheck : ProjectViolationCheck
{
    /// <summary>
    /// Holds the first occurrence of each name, keyed without regard to case. A name with a single
    /// occurrence never reaches Check.
    /// </summary>
    private readonly Dictionary<string, ValueTuple<Parameter, CoreObject>> paramsFirstOccurrences = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Holds only names seen at least twice in the current scope.
    /// </summary>
    private readonly Dictionary<string, SameParametersContainer> sameParametersContainers = new(StringComparer.OrdinalIgnoreCase);

    public SameParameterWithDifferencesCheck() : base([TErrorKind.ekSameParameterWithDifferentTypes, TErrorKind.ekSameParameterWithDifferentValues])
    {
    }

    public override void Visit(ProjectData project, CompiledData compiledData)
    {
        base.Visit(project, compiledData);
        foreach(SchematicData schematicData in project.Schematics.Values)
        {
            // Cleared per schematic, so names in different schematics are never compared with each
            // other.
            paramsFirstOccurrences.Clear();
            sameParametersContainers.Clear();
            IReadOnlyList<Parameter> parameters = schematicData.Parameters;
            for(int i = 0, count = parameters.Count; i < count; i++)
                Process(parameters[i], schematicData);
            Check();
        }
    }

    public override void Visit(IPartInfo partInfo)
    {
        // Unlike the project visit, all sub-parts share one scope, so their parameters are
        // compared across parts.
        paramsFirstOccurrences.Clear();
        sameParametersContainers.Clear();
        foreach(PartInfo subPart in partInfo.GetSubParts())
        {
            IReadOnlyList<Parameter> parameters = subPart.Part.Parameters;
            for(int i = 0, count = parameters.Count; i < count; i++)
                Process(parameters[i], subPart.Part);
        }
        Check();
    }

    private void Process(Parameter parameter, CoreObject associatedObject)
    {
        string name = parameter.Name;
        // Empty names and "Rule" in any case are ignored.
        if(string.IsNullOrEmpty(name) || name.Equals("Rule", StringComparison.OrdinalIgnoreCase))
            return;
        if(!paramsFirstOccurrences.TryGetValue(name, out (Parameter param, CoreObject obj) firstOccurence))
        {
            paramsFirstOccurrences.Add(name, (parameter, associatedObject));
            return;
        }
        // On the second occurrence the container is seeded with the first one, so it lists every
        // occurrence. Example: "Voltage" = "5V", then "Voltage" = "3.3V" gives 2 parameters and
        // values ["5V", "3.3V"].
        if(!sameParametersContainers.TryGetValue(name, out SameParametersContainer? container))
        {
            sameParametersContainers.Add(name, container = new());
            container.Parameters.Add(firstOccurence);
            container.DifferentTypes.Add(SchematicUtils.ConvertToParameterKind(firstOccurence.param.GetParamType()));
            container.DifferentValues.Add(firstOccurence.param.Value);
        }
        container.Parameters.Add((parameter, associatedObject));
        TParameterKind parameterType = SchematicUtils.ConvertToParameterKind(parameter.GetParamType());
        if(!container.DifferentTypes.Contains(parameterType))
        {
            container.DifferentTypes.Add(parameterType);
        }
        string value = parameter.Value;
        // Values are compared without regard to case, so "5v" and "5V" count as one value. Kinds
        // are compared exactly.
        if(!container.DifferentValues.Contains(value, StringComparer.OrdinalIgnoreCase))
        {
            container.DifferentValues.Add(value);
        }
    }

    private void Check()
    {
        foreach(SameParametersContainer container in sameParametersContainers.Values)
        {
            // A count above one means at least two distinct kinds or values. One name can raise
            // both violations.
            if(container.DifferentTypes.Count > 1)
            {
                AddViolation(new SameParameterWithDifferentTypes(TErrorKind.ekSameParameterWithDifferentTypes, container.Parameters, container.DifferentTypes), NoErcsCollectiveInfo.Empty);
            }
            if(container.DifferentValues.Count > 1)
            {
                AddViolation(new SameParameterWithDifferentValues(TErrorKind.ekSameParameterWithDifferentValues, container.Parameters, container.DifferentValues), NoErcsCollectiveInfo.Empty);
            }
        }
    }

    private class SameParametersContainer
    {
        public List<ValueTuple<Parameter, CoreObject>> Parameters { get; } = new();
        public List<TParameterKind> DifferentTypes { get; } = new();
        public List<string> DifferentValues { get; } = new();
    }
}
