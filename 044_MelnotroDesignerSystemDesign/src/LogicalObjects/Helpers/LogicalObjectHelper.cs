/*
 * Provides utility extensions for logical objects: id generation, path strings and tree traversal.
 * A path is built by walking Owner links up to the root, writing a document's UniqueId or any
 * other owner's numeric Id, each followed by a backslash. GetIdFull appends the object's own Id to
 * that path. ProcessObjectRecursive visits depth-first, a parent before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class LogicalObjectHelper
    {
        /// <summary>
        /// An object without a document gets a generator that always returns 0, so ids from it are
        /// not unique.
        /// </summary>
        internal static Func<int> GenIdFunc(this BaseLogicalObject obj)
        {
            var document = obj.Document;

            if (document != null)
            {
                return document.GenObjectId;
            }
            else
            {
                return () => 0;
            }
        }

        /// <summary>
        /// Adds one backslash at the seam only when neither side already supplies one, and it
        /// strips nothing. Examples: "a" and "b" give "a\b"; "a\" and "b" give "a\b"; "a\" and "\b"
        /// give "a\\b".
        /// </summary>
        internal static string MergePaths(string firstPath, string secondPath)
        {
            if (String.IsNullOrEmpty(firstPath) && String.IsNullOrEmpty(secondPath))
            {
                return string.Empty;
            }

            if (String.IsNullOrEmpty(firstPath))
            {
                return secondPath;
            }

            if (String.IsNullOrEmpty(secondPath))
            {
                return firstPath;
            }

            if (firstPath.Last() == '\\' || secondPath.First() == '\\')
            {
                return firstPath + secondPath;
            }
            else
            {
                return firstPath + "\\" + secondPath;
            }
        }

        /// <summary>
        /// Each owner is prepended, so the root comes first. Example: an object inside container 7
        /// inside document D gives "D\7\". The result is empty when the object has no owner.
        /// </summary>
        internal static string GetPath(this BaseLogicalObject obj)
        {
            var path = String.Empty;

            var item = obj.Owner;

            while (item != null)
            {
                path = (item is LogicalDocument ? (item as LogicalDocument).UniqueId : item.Id.ToString()) + "\\" + path;
                item = item.Owner;
            }

            return path;
        }

        internal static string GetIdFull(this BaseLogicalObject obj)
        {
            return $"{GetPath(obj)}{obj.Id}";
        }

        internal static void ProcessObjectRecursive(this BaseLogicalObject obj, Action<BaseLogicalObject> action)
        {
            action(obj);

            if (obj is LogicalObjectContainer container)
            {
                foreach (var item in container.GetItems())
                {
                    ProcessObjectRecursive(item, action);
                }
            }
        }

        /// <summary>
        /// Takes the first object's document, or null for an empty sequence. The other objects'
        /// documents are not checked.
        /// </summary>
        internal static LogicalDocument GetObjectsDocument(IEnumerable<BaseLogicalObject> objects)
        {
            return objects.Select(item => item.Document)
                .FirstOrDefault();
        }
    }
}
