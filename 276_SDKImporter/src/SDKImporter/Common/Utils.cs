/*
 * Shared helpers: case-insensitive text comparison, a numeric-text check, progress arguments with
 * a cancel flag, a path enumerator over layered lists, and the importer's exception type. SameText
 * is what NameAttribute uses to match enum names. DfsPathFinder links each value of one level to
 * every value of the next. It then lists every route from a first-level value to a dead end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using SDKImporter.ECoreDatabase;

namespace SDKImporter.Common
{
    static class Utils
    {
        /// <summary>
        /// Two nulls count as equal and a single null as different; otherwise the comparison is
        /// ordinal and ignores case, so "Mil" equals "MIL".
        /// </summary>
        public static bool SameText(string str1, string str2)
        {
            if (str1 == null && str2 == null)
            {
                return true;
            }
            if (str1 == null || str2 == null)
            {
                return false;
            }
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Tests for a number anywhere in the text, not for the whole text being a number. The
        /// first match has its comma turned into a dot before float.TryParse, so "W12,5mm" matches
        /// "12,5", parses "12.5" and gives true.
        /// </summary>
        public static bool CheckStringForFloat(string str)
        {
            var match = Regex.Match(str, @"[-+]?[0-9]*[.,]?[0-9]+(?:[eE][-+]?[0-9]+)?");
            if (match.Success)
            {
                if (float.TryParse(match.Value.Replace(',', '.'), out _))
                {
                    return true;
                }
            }

            return false;
        }
    }

    class ProgressEventArgs : EventArgs
    {
        public long TotalCount { get; private set; }
        public long TotalProgressed { get; private set; }
        /// <summary>
        /// Cancel starts false; a handler may set it to ask the operation to stop.
        /// </summary>
        public bool Cancel { get; set; }

        public ProgressEventArgs(long totalCount, long totalProgressed)
        {
            this.TotalCount = totalCount;
            this.TotalProgressed = totalProgressed;
            this.Cancel = false;
        }
    }

    public class DfsPathFinder<T>
    {
        /// <summary>
        /// Given levels [[a], [b, c], [d]] it returns [a, c, d] and then [a, b, d], because the
        /// stack pops the last pushed successor first. With distinct values and no empty level, the
        /// number of paths is the product of the level sizes. A value listed twice in one level is
        /// added twice as a successor, giving repeated paths. An empty level ends all paths at the
        /// level before it.
        /// </summary>
        public List<List<T>> AllPaths(List<List<T>> aggregation)
        {
            var subgraph = new Dictionary<T, List<T>>();

            List<T> prevLevelVertices = new List<T>();

            foreach (List<T> level in aggregation)
            {
                List<T> levelVertices = new List<T>();

                foreach (T v in level)
                {
                    // добавляем в список вершин текущего уровня
                    levelVertices.Add(v);
                    
                    // для каждой вершины предыдущего уровня добавляем в граф связь с текущей вершиной
                    foreach (T pv in prevLevelVertices)
                    {
                        if (!subgraph.TryGetValue(pv, out List<T> list))
                        {
                            list = new List<T>();
                            subgraph.Add(pv, list);
                        }
                        list.Add(v);
                    }
                }

                // для следующего уровня
                // текущий уровень становится предыдущим
                prevLevelVertices = levelVertices;
            }

            var allPaths = new List<List<T>>();

            var firstOrDefault = aggregation.FirstOrDefault();
            
            // No levels means no start vertices, so the result is empty.
            if (firstOrDefault == null)
            {
                return allPaths;
            }

            foreach (T v in firstOrDefault)
            {
                // поиск в глубину с отслеживанием пути прохождения и остановкой, если достигли тупика
                var stack = new Stack<Tuple<T, List<T>>>();
                stack.Push(new Tuple<T, List<T>>(v, new List<T> { v }));

                while (stack.Count != 0)
                {
                    // в словаре v пусто, если в него есть ссылка, но нет исходящих ссылок
                    // поиск продолжаем, пока не закончится весь путь

                    Tuple<T, List<T>> tuple = stack.Pop();

                    // A vertex with no successors, such as one on the last level, completes a
                    // path.
                    if (!subgraph.ContainsKey(tuple.Item1) || subgraph[tuple.Item1].Count == 0)
                    {
                        allPaths.Add(tuple.Item2);
                        continue;
                    }

                    bool extended = false;
                    foreach (var pair in subgraph[tuple.Item1])
                    {
                        // A value already on the path is not visited again, so a value repeated
                        // across levels appears once in the path.
                        if (tuple.Item2.Contains(pair))
                        {
                            continue;
                        }
                        extended = true;
                        stack.Push(new Tuple<T, List<T>>(pair, tuple.Item2.Union(new[] { pair }).ToList()));
                    }
                    // Every successor was already on the path, so the path ends here.
                    if (!extended)
                    {
                        allPaths.Add(tuple.Item2);
                    }
                }
            }

            return allPaths;
        }
    }

    class ImporterException : Exception
    {
        public ImporterException(string message) : base(message) { }
    }
}
