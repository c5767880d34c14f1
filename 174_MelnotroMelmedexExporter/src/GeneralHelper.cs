/*
 * Helpers for the exporter: lazy distinct-by-key filtering, splitting dash-separated boolean lists
 * and "}-{"-joined brace groups, picking one group, building a file path that does not collide
 * with an existing file, a comparison-aware string replace, and reading one boolean option through
 * GlobalVars.Client. GetGuidPart builds on SplitGuid, and GetUniqueFilePath on
 * GetFullPathWithoutExtension; the rest stand alone.
 */
using DXP;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.Melmedex.Exporter
{
    static class GeneralHelper
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Elements are yielded lazily as the source is enumerated, and the first element seen
            // for each key is the one kept.
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
                if (seenKeys.Add(keySelector(element)))
                    yield return element;
        }

        public static bool[] SplitBool(string boolValues, bool defaultValue = false)
        { 
            if (string.IsNullOrEmpty(boolValues))
                return null;

            // For "true-x-False", parts "true", "x" and "False" give true, defaultValue and false,
            // since bool.TryParse ignores case.
            var parts = boolValues.Split('-');

            bool[] result = new bool[parts.Length];

            for(int i = 0; i < parts.Length; i++)
                result[i] = bool.TryParse(parts[i], out var v) ? v : defaultValue;

            return result;
        }
        public static string[] SplitGuid(string guid)
        { 
            if (string.IsNullOrEmpty(guid))
                return null;

            List<string> list = new List<string>();
            int pos = 0;

            do
            {
                // For "{a}-{b}", the separator is found at 2, so index 3 gives "{a}" and pos
                // becomes 4; the next search fails, index becomes the length 7, "{b}" is taken and
                // pos 8 ends the loop. Input with no separator comes back as one element.
                int index = guid.IndexOf("}-{", pos) + 1;

                if (index == 0)
                    index = guid.Length;

                var part = guid.Substring(pos, index - pos);

                list.Add(part);
                pos = index + 1;

            } while (pos < guid.Length);

            return list.ToArray();
        }
        public static string GetGuidPart(string guid, int partIndex)
        {
            var guidParts = SplitGuid(guid);

            if (guidParts == null)
                return null;

            // A single part returns the input unchanged, and a partIndex past the end is clamped
            // to the last part.
            if(guidParts.Length == 1)
                return guid;
            else 
                return guidParts[Math.Min(partIndex, guidParts.Length - 1)];
        }
        public static string GetFullPathWithoutExtension(string filePath)
        {
            return Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
        }
        public static string GetUniqueFilePath(string filePath)
        { 
            var newFilePath = filePath;

            for (int i = 2; File.Exists(newFilePath); i++)
                newFilePath = $"{GetFullPathWithoutExtension(filePath)}-{i}{Path.GetExtension(filePath)}";

            return newFilePath;
        }

        public static string Replace(this string str, string oldStr, string newStr, StringComparison comparison)
        {
            newStr = newStr ?? "";

            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(oldStr) || oldStr.Equals(newStr, comparison))
                return str;

            int pos = 0;
            while ((pos = str.IndexOf(oldStr, pos, comparison)) != -1)
            { 
                str = str.Remove(pos, oldStr.Length).Insert(pos, newStr);
                // Skipping past the inserted text keeps a newStr that contains oldStr from being
                // matched again.
                pos += newStr.Length;
            }

            return str;
        }

        public static bool IsOptionEnabled(string optionName)
        { 
            return GlobalVars.Client.GetInternalOptions().ReadBoolean(optionName);
        }
    }
}
