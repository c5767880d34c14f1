/*
 * Holds general extension helpers for WPF visual-tree search, DevExpress grid rows and scrolling,
 * list and dictionary edits, and string formatting for messages. The tree helpers build on each
 * other: FindNearestVisualSibling walks ancestors from VisualParentsAscending and searches each
 * ancestor with VisualChildrenFlatten, and the scroll helpers find the grid's ScrollViewer through
 * ChildrenOfType. Most sequence helpers are lazy iterators, so their work runs only when
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.ActiveBOM.Contracts;

using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using RT_Workspace;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;

namespace Melnotro.ActiveBOM.Server.Common
{
    public static class Extensions
    {

        public static IEnumerable<object> GetVisibleRows(this GridControl grid)
        {
            for (int i = 0; i < grid.VisibleRowCount; i++)
            {
                // Visible indices are converted to row handles because GetRow works on handles, so
                // rows come back in on-screen order, skipping collapsed or filtered ones.
                var rowHandle = grid.GetRowHandleByVisibleIndex(i);
                yield return grid.GetRow(rowHandle);
            }
        }

        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject parent, bool recursively = true) where T : DependencyObject
        {
            if (parent == null)
                yield break;

            // Applying the template first makes the control's templated parts exist as visual
            // children before they are counted.
            if (parent is FrameworkElement frameworkElement)
                frameworkElement.ApplyTemplate();

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var c = VisualTreeHelper.GetChild(parent, i);

                if (c is T childOfType)
                    yield return childOfType;

                // Depth-first pre-order: a match is yielded before its own descendants are
                // searched.
                if (recursively)
                    foreach (var grandChild in c.ChildrenOfType<T>())
                        yield return grandChild;
            }
        }


        /// <summary>
        /// The starting element itself is excluded; the walk ends after the root, whose parent is
        /// null.
        /// </summary>
        public static IEnumerable<DependencyObject> VisualParentsAscending(this DependencyObject dependencyObject)
        {
            while (true)
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                if (dependencyObject == null)
                    break;

                yield return dependencyObject;
            }
        }


        /// <summary>
        /// Searches ever wider ancestors for the first element matching selector. A limit of 0
        /// searches only under the direct parent, 1 also under the grandparent, and so on.
        /// everProcessed starts with o so the element never finds itself, and it is shared across
        /// ancestors so subtrees already searched at a lower level are not yielded again.
        /// </summary>
        public static DependencyObject FindNearestVisualSibling(this DependencyObject o, Func<DependencyObject, bool> selector, int commonParentGrantnessLimit)
        {
            var everProcessed = new HashSet<DependencyObject>(){o};
            
            foreach (var parent in o.VisualParentsAscending().Take(commonParentGrantnessLimit + 1 /* 1 => it's a child parent */))
            {
                var sibling = parent.VisualChildrenFlatten(tested: everProcessed).FirstOrDefault(selector);
                if (sibling != null)
                    return sibling;
            }

            return null;
        }
        
        /// <summary>
        /// Yields all direct children first, then each child's whole subtree in turn. When tested
        /// is given, every yielded element is added to it and elements already in it are skipped,
        /// which lets callers share one set across several calls.
        /// </summary>
        private static IEnumerable<DependencyObject> VisualChildrenFlatten(this DependencyObject o, HashSet<DependencyObject> tested = null)
        {
            // first note all direct children
            var freshChildren = new List<DependencyObject>();
            foreach (var child in o.VisualChildren())
                if (tested == null || !tested.Contains(child))
                {
                    yield return child;
                    tested?.Add(child);
                    freshChildren.Add(child);
                }

            // and proceed world-wide
            foreach (var child in freshChildren)
                    foreach (var e in VisualChildrenFlatten(child))
                        if (tested == null || !tested.Contains(e))
                        {
                            yield return e;
                            tested?.Add(e);
                        }
        }


        /// <summary>
        /// Uses each element's Equals and returns the first matching position, or -1 when none
        /// matches.
        /// </summary>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T item)
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i].Equals(item))
                    return i;
            return -1;
        }
        
        /// <summary>
        /// For [a, b], inserting x after a gives [a, x, b]; a null anchor puts x first, and an
        /// anchor not in the list puts x last.
        /// </summary>
        public static void InsertAfter<T>(this List<T> list, T item, T insertAfter)
        {
            int index;
            if (insertAfter == null)
            {
                // null => insert first
                index = 0;
            }
            else
            {
                // Resolves to List's own IndexOf, which takes precedence over the IReadOnlyList
                // extension above.
                index = list.IndexOf(insertAfter);
                if (index < 0)
                {
                    // not found, at end
                    index = list.Count;
                }
                else
                {
                    index = index + 1;
                }
            }
            
            list.Insert(index, item);
        }
        
        public static IEnumerable<T> ItemsOrEmpty<TKey, T>(this ILookup<TKey, T> lookup, TKey key)
        {
            // The key is checked first so a missing key gives an empty sequence.
            if (lookup.Contains(key))
                return lookup[key];
            return Enumerable.Empty<T>();
        }
        
        public static IEnumerable<IDocument> LogicalDocuments(this IProject project, string documentKind = null)
        {
            // Document indices 0 to count-1 are mapped lazily through DM_LogicalDocuments, so
            // documents are fetched only when enumerated.
            var documents = Enumerable.Range(0, project.DM_LogicalDocumentCount()).Select(project.DM_LogicalDocuments);
            
            if (documentKind == null)
                return documents;
            // Kinds are compared with string equality, so the match is exact and case-sensitive.
            return documents.Where(d => d.DM_DocumentKind() == documentKind);
        }
        
        public static bool IsValidUrl(this string url)
        {
            // Only absolute http or https URIs pass; relative paths and other schemes such as ftp
            // return false.
            return Uri.TryCreate(url, UriKind.Absolute, out var result)
                   && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public static object SaveHorizontalscrollPosition(this GridControl grid)
        {
            // Returns the boxed offset of the first ScrollViewer found depth-first, or null when
            // the grid has none.
            return grid.ChildrenOfType<ScrollViewer>().FirstOrDefault()?.HorizontalOffset;
        }

        public static void RestoreHorizontalscrollPosition(this GridControl grid, object savedPositionState)
        {
            // A null state, as returned when no ScrollViewer was found, restores nothing.
            if (savedPositionState == null)
                return;

            grid.ChildrenOfType<ScrollViewer>().FirstOrDefault()?.ScrollToHorizontalOffset((double)savedPositionState);
        }

        public static IDisposable PreservingHorizontalScrollPosition(this GridControl grid)
        {
            // The offset is captured now, when the call is made, and the restore is handed to
            // TryFinally as its second action.
            var state = SaveHorizontalscrollPosition(grid);
            return new TryFinally(() => { }, () => RestoreHorizontalscrollPosition(grid, state));
        }

        /// <summary>
        /// A negative maxLines means no limit. With items a, b, c and maxLines 2 the result is "•
        /// a", "• b" and an indented "..." line.
        /// </summary>
        public static string FormatAsBulletList(this IEnumerable<string> strings, string indent = "", int maxLines = -1)
        {
            if (maxLines < 0)
                maxLines = int.MaxValue;
            
            int i = 0;
            bool notAll = false;
            var sb = new StringBuilder();
            foreach (string s in strings)
            {
                if (i >= maxLines)
                {
                    notAll = true;
                    break;
                }
                
                sb.AppendLine(indent + "• " + s);
                
                i++;
            }

            if (notAll)
                sb.AppendLine(indent + "  ...");

            // It might be that we have taken at the borderline
            return sb.ToString().TrimEnd(Environment.NewLine);
        }

        public static string JoinLines(this IEnumerable<string> strings)
        {
            // Joins with a bare line feed, not Environment.NewLine.
            return string.Join("\n", strings);
        }

        public static string Join(this IEnumerable<string> strings, string separator)
        {
            return string.Join(separator, strings);
        }

        public static string TrimEnd(this string input, string suffixToRemove)
        {
            if (input != null && suffixToRemove != null && input.EndsWith(suffixToRemove))
                return input.Substring(0, input.Length - suffixToRemove.Length);
            return input;
        }

        /// <summary>
        /// Returns the element only when the sequence has exactly one; empty or longer sequences
        /// give default, which cannot be told apart from a single default element.
        /// </summary>
        public static T IfSingleOnly<T>(this IEnumerable<T> enumerable)
        {
            using (var enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return default(T);
                
                var ret = enumerator.Current;
                
                if (enumerator.MoveNext())
                    return default(T);
                
                return ret;
            }
        }

        /// <summary>
        /// Reports at most maxItemCount parameters and at most maxItemCount values per parameter;
        /// zero or less means no limit.
        /// </summary>
        public static string ToDisplayString(this IEnumerable<KeyValuePair<string, IEnumerable<string>>> differentParamsPairs, int maxItemCount = 5)
        {
            if (maxItemCount <= 0)
                maxItemCount = int.MaxValue;
            
            var sb = new StringBuilder();
            int i = 0;
            
            foreach (var paramAndItsValues in differentParamsPairs)
            {
                // The counter is raised before the check, so with a limit of 5 the note appears
                // only when a sixth pair exists.
                if (++i > maxItemCount)
                {
                    sb.AppendLine("More available...");
                    break;
                }
                
                var paramName = paramAndItsValues.Key;
                
                // With limit 5 and values 1 to 7 the text is "1, 2, 3, 4, 5, ..."; the values are
                // enumerated once to count and again to join.
                var valuesText = paramAndItsValues.Value.Count() > maxItemCount ? string.Join(", ", paramAndItsValues.Value.Take(maxItemCount)) + ", ..." : string.Join(", ", paramAndItsValues.Value);

                sb.AppendLine($"Parameter {paramName} has different values: {valuesText}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The factory runs only on a miss, and its result is stored so later calls return the same
        /// object.
        /// </summary>
        public static TData EnsureGet<TKey, TData>(this Dictionary<TKey, TData> dictionary, TKey key, Func<TKey, TData> createData)
        {
            if (!dictionary.TryGetValue(key, out var data))
            {
                data = createData(key);
                dictionary.Add(key, data);
            }

            return data;
        }

        public static bool Strictly(this bool? nullable, bool exactValue)
        {
            // A null value is false for either exactValue, so Strictly(false) is true only for an
            // explicit false.
            return (nullable != null) && (nullable.Value == exactValue);
        }

        public static HashSet<T> DistinctToSet<T>(this IEnumerable<T> enumerable)
        {
            return new HashSet<T>(enumerable.Distinct());
        }
        
        public static void SortBy<T>(this IList<T> list, Func<T, IComparable> keySelector)
        {
            // Sorts into a new list first, then hands it to Assign to replace the contents of the
            // original.
            var orderedList = list.OrderBy(keySelector).ToList();
            list.Assign(orderedList);
        }

        /// <summary>
        /// Drains the set: each item is removed just before it is yielded, so stopping early leaves
        /// the rest in the set. Count and First are read again on each pass, so items added during
        /// enumeration are also returned.
        /// </summary>
        public static IEnumerable<T> PeakWhileNotEmpty<T>(this HashSet<T> hashSet)
        {
            while (hashSet.Count > 0)
            {
                var item = hashSet.First();
                hashSet.Remove(item);
                yield return item;
            }
        }

        /// <summary>
        /// Queries properties in the given order and returns the first non-empty error, or null
        /// when all are valid.
        /// </summary>
        public static string FirstErrorOf(this IDataErrorInfo errorInfo, params string[] properties)
        {
            foreach (var property in properties)
            {
                var error = errorInfo[property];
                if (!string.IsNullOrEmpty(error))
                    return error;
            }

            return null;
        }
    }
}
