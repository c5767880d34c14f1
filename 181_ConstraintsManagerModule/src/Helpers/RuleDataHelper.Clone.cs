/*
 * Copies a rule by reflection over T's public instance properties: settable ones are assigned
 * directly, and get-only dictionaries or lists already on the new instance are refilled from the
 * source's entries.
 */
using System.Collections;
using System.Reflection;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// A rule copied member by member into a new rule of its kind: every settable property, and the
/// contents of its lists and maps. The copy gets its own AutoId.
/// </summary>
public static partial class RuleDataHelper
{
    public static IRuleData CloneRule<T>(this IRuleData ruleData) where T : RuleData, new()
    {
        // A rule of any type other than T yields null rather than a partial copy.
        if (ruleData is not T source)
        {
            return null;
        }

        var clone = new T();
        foreach (var property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // Indexers need arguments for GetValue, so they are skipped.
            if (property.GetIndexParameters().Length > 0)
            {
                continue;
            }
            if (property.CanWrite && property.GetSetMethod() != null)
            {
                // Assignment shares reference-typed values with the source rather than copying
                // them.
                property.SetValue(clone, property.GetValue(source));
            }
            else if (property.GetValue(source) is IDictionary sourceMap && property.GetValue(clone) is IDictionary cloneMap && !cloneMap.IsReadOnly)
            {
                // Clearing first drops any entries T's constructor added, so the clone holds
                // exactly the source's pairs.
                cloneMap.Clear();
                foreach (DictionaryEntry entry in sourceMap)
                {
                    cloneMap.Add(entry.Key, entry.Value);
                }
            }
            else if (property.GetValue(source) is IList sourceList && property.GetValue(clone) is IList cloneList && !cloneList.IsReadOnly && !cloneList.IsFixedSize)
            {
                cloneList.Clear();
                foreach (var item in sourceList)
                {
                    cloneList.Add(item);
                }
            }
        }
        return clone;
    }
}
