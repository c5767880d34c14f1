/*
 * Base for object-class adapter collectors: it turns a comma-separated class-name string into
 * distinct trimmed names, and sorts adapters in place by name using an alphanumeric comparison
 * that subclasses may override.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public abstract class ObjectClassAdaptersCollector
{
    /// <summary>
    /// Null or whitespace input gives an empty array; otherwise " A, B,,A " yields A and B, because
    /// empty pieces are dropped and the HashSet removes duplicates without keeping a defined order.
    /// </summary>
    protected IEnumerable<string> CreateClassNameList(string classNames)
    {
        if (string.IsNullOrWhiteSpace(classNames))
        {
            return Array.Empty<string>();
        }

        HashSet<string> result = new();

        string[] splitClassNames = classNames.Split(new[] { ',' }, StringSplitOptions.None);
        foreach (string className in splitClassNames)
        {
            string className2 = className.Trim();

            if (!string.IsNullOrEmpty(className2))
            {
                result.Add(className2);
            }
        }

        return result;
    }

    /// <summary>
    /// List.Sort sorts in place and is not stable, so adapters whose names compare equal may end up
    /// in any order.
    /// </summary>
    protected void SortObjectClassAdapters<T>(List<T> objectClassAdapters) where T : ObjectClassAdapter
    {
        objectClassAdapters.Sort(CompareObjectClassAdapters);
    }

    /// <summary>
    /// Override to change the ordering used by SortObjectClassAdapters.
    /// </summary>
    protected virtual int CompareObjectClassAdapters(ObjectClassAdapter objectClassAdapter1, ObjectClassAdapter objectClassAdapter2)
    {
        return AlphaNumericComparatorFast.CompareStr(objectClassAdapter1.Name, objectClassAdapter2.Name);
    }
}
