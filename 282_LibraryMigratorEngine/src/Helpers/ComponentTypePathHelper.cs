/*
 * Joins and splits backslash-separated component type paths. Concat builds a path and skips empty
 * segments. Split turns a path back into its segments, each paired with the joined path of the
 * segments before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryMigrator.Engine.Helpers
{
    public static class ComponentTypePathHelper
    {
        public static readonly string Separator = "\\";
        public static readonly string[] SeparatorAsArray = new string[] { Separator };

        /// <summary>
        /// A null or empty side returns the other side unchanged, so Concat("", "A") gives "A" with
        /// no leading separator. Two nulls give null.
        /// </summary>
        public static string Concat(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1))
            {
                return path2;
            }
            if (string.IsNullOrEmpty(path2))
            {
                return path1;
            }
            var result = path1 + Separator + path2;
            return result;
        }


        public static string Concat(IEnumerable<string> pathes)
        {
            if (pathes == null)
            {
                throw new ArgumentNullException(nameof(pathes));
            }
            if (pathes.Any() == false)
            {
                return string.Empty;
            }

            // The two-argument overload is applied left to right, so ["A", "", "B"] gives A\B
            // because the empty middle segment is skipped.
            var result = pathes.Aggregate((a, c) => Concat(a, c));
            return result;
        }


        /// <summary>
        /// Because this is an iterator, the null check runs only when enumeration starts. Empty
        /// entries are dropped, so A\\B yields ("A", "") and then ("B", "A").
        /// </summary>
        public static IEnumerable<(string Name, string ParentId)> Split(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            var names = path.Split(SeparatorAsArray, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < names.Length; i++)
            {
                var parentPath = string.Join(Separator, names.Take(i));
                yield return (names[i], parentPath);
            }
        }
    }
}
