using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

/// <summary>
/// This class provides the capability of knowing the desired class names to use.
/// It is useful to avoid inconsistencies when there are cyclic references between classes and directives that could not be resolved during the
/// parsing phase. For example, class A and B can name class X in the directives they own, causing class X to be generated twice,
/// an with each one with a different auto-generated name. This class provides the functionality to match directives
/// and their related generated classes, avoiding collisions when using PCB Room as the context method.
/// This class is specialized for <see cref="IConstraintClass"/> because it needs it to access the parameters unique ids of the directives
/// the class observing with <see cref="IConstraintDirectiveObserver"/>.
/// </summary>
/// <typeparam name="T">The specific <see cref="IConstraintClass"/> implementation to use.</typeparam>
public sealed class ConstraintsDataDependencyResolver<T> where T : IConstraintClass, IConstraintDirectiveObserver
{
    /// <summary>
    /// Store the reference of the names that can map to each one, having as key the unified name.
    /// (note: Can have only one to many relationship, this is because a class definition can only have one name,
    /// so the resolver will have a list of related classes for each single class name, but a single class name can only
    /// be related with a single other class)
    /// </summary>
    public MultiMap<string, string> ClassesNamesMappings { get; } = new();

    /// <summary>
    /// Maps a directive parameter unique id to a comma-joined list of the classes that observe it,
    /// e.g. "A,B" when two classes observe the same parameter.
    /// </summary>
    private readonly Dictionary<string, string> paramUniqueIdToObservingClassesNames = new();

    public ConstraintsDataDependencyResolver(IEnumerable<T> constraintClasses)
    {
        foreach (var constraintClass in constraintClasses)
        {
            foreach (string directiveObserved in constraintClass.ObservedDirectiveParamsUniqueIds)
            {
                // The first observer is stored as is; later observers are appended after a comma,
                // so order follows the enumeration of the input classes.
                if (paramUniqueIdToObservingClassesNames.TryAdd(directiveObserved, constraintClass.Name))
                {
                    continue;
                }

                string concatenatedClassNames = string.Join(",", paramUniqueIdToObservingClassesNames[directiveObserved], constraintClass.Name);
                paramUniqueIdToObservingClassesNames[directiveObserved] = concatenatedClassNames;
            }
        }
    }

    // Returns the class names to use for the param, if the param needs a class name that had to be updated.
    public string GetClassesNamesToUse(IParameter classParameter)
    {
        // A null value or a null unique id is treated as empty, so the lookup and the split below
        // never get null.
        string paramValue = classParameter.DM_Value() ?? string.Empty;
        if (paramUniqueIdToObservingClassesNames.TryGetValue(classParameter.DM_UniqueId() ?? string.Empty, out string? classNamesToUse))
        {
            // Updating the cache map
            if (!(paramValue.EqualsIgnoreCase(classNamesToUse)))
            {
                foreach (string classNameFromDirectives in paramValue.Split(','))
                {
                    foreach (string classNameFromClass in classNamesToUse.Split(','))
                    {
                        ClassesNamesMappings.AddIfNotExists(classNameFromDirectives, classNameFromClass, out _);
                    }
                }
            }
        }
        else
        {
            // Parameters no class observes keep their own value unchanged.
            classNamesToUse = paramValue;
        }

        return classNamesToUse;
    }
}
