/*
 * Decides whether an `EsdObject` can be placed as a drawn item. An object qualifies only when it
 * is non-null, its type is one of seven listed type strings, and its graphical block defines x, y,
 * width and height. If any one of these is missing, the object is rejected.
 */
using System.Linq;
using Melnotro.Sch.DataModel.EsdJsonImporter.Dto;

namespace Melnotro.Sch.DataModel.EsdJsonImporter
{
    internal static class EsdJsonObjectExtensions
    {
        internal static bool IsGraphicalObject(this EsdObject obj)
        {
            // Short-circuit order matters: `graphical` is tested for null before the two extension
            // checks dereference it. A null type fails the `Contains` check.
            return obj != null
                && GraphicalObjectTypes.Contains(obj.type)
                && obj.graphical != null
                && obj.graphical.HasDefinedCoordinates()
                && obj.graphical.HasDefinedDimensions();
        }

        private static bool HasDefinedCoordinates(this Graphical graphical)
        {
            return graphical.x.HasValue && graphical.y.HasValue;
        }

        private static bool HasDefinedDimensions(this Graphical graphical)
        {
            return graphical.width.HasValue && graphical.height.HasValue;
        }

        /// <summary>
        /// Matching uses default string equality, so "Text" or "TEXT" does not match "text".
        /// </summary>
        private static readonly string[] GraphicalObjectTypes = new string[]
        {
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeFunctionalBlock,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeConnection,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeImage,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeParameter,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeText,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypePrimitive,
            Melnotro.Sch.DataModel.EsdJsonImporter.EsdJsonImporterConsts.ObjectTypeKeyComponent,
        };
    }
}
