/*
 * Helpers over lists of design changes. One filters copper-layer decal changes on silkscreen
 * layers; the other folds related changes for the same designator into the component of an
 * appearance change. UpdateAppearanceChange edits that BoardComponent in place. It copies location
 * and model transform, locked state, properties and height, then type id and model data, each from
 * the first matching placement, locked-state, properties or shape change.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Layers;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Changes
{
    public static class DesignChangeUtils
    {
        /// <summary>
        /// Deferred: the filter runs when the result is enumerated. A NewObject that is not a
        /// BoardCopperLayer is excluded rather than throwing.
        /// </summary>
        public static IEnumerable<DesignChangeItem> GetSilkscreenLayerChanges(IEnumerable<DesignChangeItem> changes)
        {
            return changes.Where(model =>
                model.ObjectType == DataChangeObjectType.CopperLayerDecal &&
                (model.NewObject as BoardCopperLayer)?.IsSilkscreen() == true);
        }

        /// <summary>
        /// Does nothing unless change is a non-null AppearanceChanged whose BoardObject is a
        /// BoardComponent. Each source change is optional and only the first match of its kind is
        /// used. The four steps write to different members, so their order does not affect the
        /// result.
        /// </summary>
        public static void UpdateAppearanceChange(DesignChangeItem change, List<DesignChangeItem> allChanges)
        {
            if (change == null)
            {
                return;
            }

            if (change.ChangeType != DataChangeType.AppearanceChanged)
            {
                return;
            }

            if ((change.BoardObject as BoardComponent) is not { } boardComponent)
            {
                return;
            }

            // update location from PlacementChanged change
            var placementChange = allChanges.Where(item => item.ChangeType == DataChangeType.PlacementChanged)
                                            .FirstOrDefault(item => item.ObjectType == DataChangeObjectType.Component
                                                                    && item.ObjectDesignator == change.ObjectDesignator);
            if (placementChange?.NewObject is BoardComponent { } newComponent)
            {
                boardComponent.Location = newComponent.Location;
                boardComponent.ModelInComponentTransform = newComponent.ModelInComponentTransform;
            }

            // update locked state from LockedStateChange change
            var lockedStateChange = allChanges.Where(item => item.ChangeType == DataChangeType.LockedStateChange)
                                              .FirstOrDefault(item => item.ObjectDesignator == change.ObjectDesignator);
            if (lockedStateChange?.NewObject is BoardComponent { } lockedComponent)
            {
                boardComponent.IsLocked = lockedComponent.IsLocked;
            }

            // update properties from PropertiesChanged change
            var propertiesChange = allChanges.Where(item => item.ChangeType == DataChangeType.PropertiesChanged)
                                             .FirstOrDefault(item => item.ObjectType == DataChangeObjectType.ComponentType
                                                                     && item.BoardComponentType.Components.Select(component => component.Designator).Contains(change.ObjectDesignator));
            if (propertiesChange?.BoardComponentType is { } componentType)
            {
                // Writes into the appearance component's existing ComponentType and BodyShape
                // instead of replacing them, so both must be non-null.
                boardComponent.ComponentType.Properties = componentType.Properties;
                boardComponent.ComponentType.BodyShape.Height = componentType.BodyShape.Height;
            }

            // update shape from ShapeChanged change
            var shapeChange = allChanges.Where(item => item.ChangeType == DataChangeType.ShapeChanged)
                                        .FirstOrDefault(item => (item.ObjectType == DataChangeObjectType.ComponentType
                                                                 || item.ObjectType == DataChangeObjectType.ComponentVariantAlt)
                                                                && item.BoardComponentType.Components.Select(component => component.Designator).Contains(change.ObjectDesignator));
            // Alternate-variant changes also count as shape sources; only the type Id and model
            // data are copied, not the whole type.
            if (shapeChange?.BoardComponentType is { } newShapeType)
            {
                boardComponent.ComponentType.Id = newShapeType.Id;
                boardComponent.ComponentType.BodyShape.ModelData = newShapeType.BodyShape.ModelData;
            }
        }
    }
}
