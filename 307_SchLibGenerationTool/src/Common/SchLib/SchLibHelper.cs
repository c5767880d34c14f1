namespace SchLibGenerationTool.Common.SchLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using DXP;
    using SCH;

    using SchLibGenerationTool.Model;

    /// <summary>
    /// Implements <see cref="SchLibHelper"/> class.
    /// </summary>
    public static class SchLibHelper
    {
        /// <summary>
        /// Is the token of the file containing the vault reference information for the design objects on the sheet.
        /// </summary>
        private const string FilelessEditingRevisionInfoFileName = "Revision.Info";

        /// <summary>
        /// Is the token of the header size of the file containing the vault reference information for the design objects on the sheet.
        /// </summary>
        private const int FilelessEditingRevisionInfoHeaderSize = 4;

        /// <summary>
        /// Is the iteration depth that visits all levels.
        /// </summary>
        private const TIterationDepth IterateAllLevels = TIterationDepth.eIterateAllLevels;

        private const string VaultGUIDParameter = "VaultGUID";
        private const string VaultHRIDParameter = "VaultHRID";
        private const string ItemGUIDParameter = "ItemGUID";
        private const string RevisionGUIDParameter = "RevisionGUID";
        private const string RevisionHRIDParameter = "RevisionHRID";
        private const string ContentTypeGUIDParameter = "ContentTypeGUID";
        private const string DocumentPathParameter = "FullDocumentPath";

        /// <summary>
        /// Checks the document on SchLib.
        /// </summary>
        /// <param name="document">Is the document on server.</param>
        /// <returns>true, if document is schematic library; otherwise - false.</returns>
        public static bool IsSchLib(this IServerDocument document)
        {
            // The document kind is compared without regard to case.
            return string.Equals("SCHLIB", document.GetKind(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts the side of orientation to orientation for SCH rotation.
        /// </summary>
        /// <param name="side"> Is the side of orientation.</param>
        /// <returns>Rotation.</returns>
        public static TRotationBy90 ConvertOrientation(this Sides side)
        {
            // Inverse of ConvertSide, so the two mappings must change together.
            switch (side)
            {
                case Sides.Bottom:
                    return TRotationBy90.eRotate270;

                case Sides.Right:
                    return TRotationBy90.eRotate0;

                case Sides.Top:
                    return TRotationBy90.eRotate90;

                case Sides.Left:
                    return TRotationBy90.eRotate180;

                default:
                    throw new ArgumentOutOfRangeException($"Sides does not contain {side}");
            }
        }

        /// <summary>
        /// Converts the orientation rotation to the side of orientation.
        /// </summary>
        /// <param name="orientation">Is the orientation.</param>
        /// <returns>Orientation of the side.</returns>
        public static Sides ConvertSide(this TRotationBy90 orientation)
        {
            // Only the four right-angle rotations map to a side; any other value throws.
            switch (orientation)
            {
                case TRotationBy90.eRotate270:
                    return Sides.Bottom;

                case TRotationBy90.eRotate0:
                    return Sides.Right;

                case TRotationBy90.eRotate90:
                    return Sides.Top;

                case TRotationBy90.eRotate180:
                    return Sides.Left;

                default:
                    throw new ArgumentOutOfRangeException($"TRotationBy90 does not contain {orientation}");
            }
        }

        /// <summary>
        /// Does the action depending on the filters.
        /// </summary>
        /// <typeparam name="T">Is the type of object.</typeparam>
        /// <param name="container">Is the container.</param>
        /// <param name="objectId">Is the object ID.</param>
        /// <param name="func">Is the function.</param>
        public static void ItemAction<T>(
            this ISch_BasicContainer container,
            TObjectId objectId,
            Func<T, bool> func) where T : class, ISch_BasicContainer
        {
            container.ItemAction(new TObjectSet { objectId }, func);
        }

        /// <summary>
        /// Does the action depending on the filters.
        /// </summary>
        /// <typeparam name="T">Is the type of object.</typeparam>
        /// <param name="container">Is the container.</param>
        /// <param name="objectIdList">Is the object ID list.</param>
        /// <param name="func">Is the function.</param>
        public static void ItemAction<T>(
            this ISch_BasicContainer container,
            TObjectSet objectIdList,
            Func<T, bool> func) where T : class, ISch_BasicContainer
        {
            if (func == null)
            {
                throw new ArgumentNullException(nameof(func));
            }

            // A null or empty filter means every TObjectId. An empty set passed by the caller is
            // filled in place.
            if (objectIdList == null)
            {
                objectIdList = new TObjectSet();
            }

            if (objectIdList.Count == 0)
            {
                foreach (var i in Enum.GetValues(typeof(TObjectId)).Cast<TObjectId>())
                {
                    objectIdList.Add(i);
                }
            }

            var it = container.SchIterator_Create();
            try
            {
                it.SetState_IterationDepth(IterateAllLevels);
                it.AddFilter_ObjectSet(objectIdList);

                // Iteration ends at the first object that is not a T, because the cast then yields
                // null.
                var schObject = it.FirstSchObject() as T;
                while (schObject != null)
                {
                    // A true result ends the walk early; the finally block still destroys the
                    // iterator, including when func throws.
                    if (func(schObject))
                    {
                        return;
                    }

                    schObject = it.NextSchObject() as T;
                }
            }
            finally
            {
                container.SchIterator_Destroy(ref it);
            }
        }

        /// <summary>
        /// Gets the list of objects, depending on the filters.
        /// </summary>
        /// <typeparam name="T">Is the type of object.</typeparam>
        /// <param name="container">Is the component of the schematic library.</param>
        /// <param name="objectIdList">Is the object ID list.</param>
        /// <param name="func">Is the filter.</param>
        /// <returns>List of objects.</returns>
        public static List<T> GetList<T>(this ISch_Component container, TObjectSet objectIdList = null, Func<T, bool> func = null) where T : class, ISch_BasicContainer
        {
            // Without a filter function, every object reached is returned.
            var all = func == null;
            var result = new List<T>();

            if (objectIdList == null)
            {
                objectIdList = new TObjectSet();
            }

            if (objectIdList.Count == 0)
            {
                foreach (var i in Enum.GetValues(typeof(TObjectId)).Cast<TObjectId>())
                {
                    objectIdList.Add(i);
                }
            }

            var it = container.SchIterator_Create();
            try
            {
                it.SetState_IterationDepth(IterateAllLevels);
                it.AddFilter_ObjectSet(objectIdList);

                // As in ItemAction, iteration ends at the first object that is not a T.
                var schObject = it.FirstSchObject() as T;
                while (schObject != null)
                {
                    if (all || func(schObject))
                    {
                        result.Add(schObject);
                    }

                    schObject = it.NextSchObject() as T;
                }
            }
            finally
            {
                container.SchIterator_Destroy(ref it);
            }

            return result;
        }

        /// <summary>
        /// It Indicates whether the document is in a special editing mode.
        /// </summary>
        /// <param name="document">Is the document on server.</param>
        /// <returns>true, if document is in a special editing mode; otherwise - false.</returns>
        public static bool IsFilelessEditing(this IServerDocument document)
        {
            // True only when the document file exists and a Revision.Info file in the same
            // directory holds all the required parameters.
            var filename = document.GetFileName();
            var fileDirectory = Path.GetDirectoryName(filename);
            var infoFile = Path.Combine(fileDirectory, FilelessEditingRevisionInfoFileName);

            // Short-circuits, so the info file is read only when both files exist.
            return File.Exists(filename) && File.Exists(infoFile) && IsInfoFileValid(infoFile);
        }

        /// <summary>
        /// Indicates whether the information file is valid.
        /// </summary>
        /// <param name="infoFile">Is the information file.</param>
        /// <returns>true, if file is valid; otherwise - false.</returns>
        private static bool IsInfoFileValid(string infoFile)
        {
            var parameters = string.Empty;

            using (var stream = File.OpenRead(infoFile))
            {
                // Skips the fixed-size header; the parameters are read from the first line after
                // it.
                var bytes = new byte[FilelessEditingRevisionInfoHeaderSize];
                stream.Read(bytes, 0, FilelessEditingRevisionInfoHeaderSize);
                using (var reader = new StreamReader(stream))
                {
                    parameters = reader.ReadLine();
                }
            }

            // Only the return values matter: each lookup overwrites value and it is then
            // discarded. All seven lookups must return true, and the check stops at the first one
            // that does not.
            string value = null;
            return Utils.GetParamterValue(parameters, DocumentPathParameter, ref value) &&
                   Utils.GetParamterValue(parameters, VaultGUIDParameter, ref value) &&
                   Utils.GetParamterValue(parameters, VaultHRIDParameter, ref value) &&
                   Utils.GetParamterValue(parameters, ItemGUIDParameter, ref value) &&
                   Utils.GetParamterValue(parameters, ContentTypeGUIDParameter, ref value) &&
                   Utils.GetParamterValue(parameters, RevisionGUIDParameter, ref value) &&
                   Utils.GetParamterValue(parameters, RevisionHRIDParameter, ref value);
        }
    }
}
