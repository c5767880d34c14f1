/*
 * Extension methods on BoardComponent that build its display name, the matrices placing it and its
 * inner 3D body on the board, and a descriptive text of how its placement is read. Both matrix
 * methods start from the same base placement: location, rotation about Z and a z taken from the
 * board's Z range and Deepening, multiplied by MathUtilities.FlipAxisXTransform when the component
 * is not on top. GetInnerBodyTransformationOnBoard then multiplies in a model-in-component
 * transform. The methods share no state and can be called in any order.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board
{
    using LinearAlgebra.Matricies;

    public static class BoardComponentExtensions
    {
        /// <summary>
        /// Under HostPlugin3D only the designator is returned. Otherwise three name sources are
        /// tried in turn: the component's display name, then the model part name, then the model
        /// display name. A source that is null, empty or equal to the designator is skipped. The
        /// first usable one yields "Name (Designator)", so designator R1 with model part name
        /// RES_0603 gives "RES_0603 (R1)"; if none qualifies, the designator alone is returned.
        /// </summary>
        public static string GetFormattedComponentName(this BoardComponent component, HostingApplicationType appType)
        {
            var newName = component.Designator;
            if (appType == HostingApplicationType.HostPlugin3D)
            {
                return newName;
            }

            // A null Component leaves the candidate null, and the next check treats that the same
            // as an empty name.
            var modelFromComponentDialog = component.Component?.GetDisplayName();
            if (string.IsNullOrEmpty(modelFromComponentDialog) || modelFromComponentDialog.Equals(newName, StringComparison.Ordinal))
            {
                modelFromComponentDialog = component.ComponentType?.BodyShape?.ModelData?.ModelPartName;
            }

            if (string.IsNullOrEmpty(modelFromComponentDialog) || modelFromComponentDialog.Equals(newName, StringComparison.Ordinal))
            {
                modelFromComponentDialog = component.ComponentType?.BodyShape?.ModelData?.ModelDisplayName;
            }

            if (!string.IsNullOrEmpty(modelFromComponentDialog) && !modelFromComponentDialog.Equals(newName, StringComparison.Ordinal))
            {
                return $"{modelFromComponentDialog} ({newName})";
            }

            return newName;
        }

        /// <summary>
        /// Gets a transformation matrix of the inner body of the component on the board
        /// </summary>
        public static DoubleMatrix GetInnerBodyTransformationOnBoard(
            this BoardComponent component, BoardZRange boardZRange, IErrorHandlingService errorHandlingService)
        {
            // Top-side components sit Deepening below ZTop; any other placement sits Deepening
            // above ZBottom. Example: ZTop 1.6 and Deepening 0.2 give z = 1.4.
            var placement = component.Placement == BoardComponentPlacement.Top;
            var x = (double) component.Location.X;
            var y = (double) component.Location.Y;
            var z = placement
                        ? boardZRange.ZTop - component.Deepening
                        : boardZRange.ZBottom + component.Deepening;

            var rotationZ = component.Rotation;

            BodyTransformation modelInComponentTransform;
            // An explicit ModelInComponentTransform takes precedence; the legacy Free3DBody_
            // values are read only when it is null and IsFree3DBody is set.
            if (component.ModelInComponentTransform != null)
            {
                modelInComponentTransform = component.ModelInComponentTransform;
            }
            else if (component.IsFree3DBody)
            {
                modelInComponentTransform = new BodyTransformation(
                    0, 0, component.Free3DBody_StandoffHeight,
                    component.Free3DBody_RotationX,
                    component.Free3DBody_RotationY,
                    component.Free3DBody_RotationZ);
                // With the legacy values, rotation about Z and z are reset to 0. The component
                // placement then keeps only the X/Y location, and the legacy transform alone
                // supplies the standoff height and all three rotations.
                rotationZ = 0;
                z = 0;
                // Logging is optional: a null errorHandlingService only skips the warning and
                // leaves the result unchanged.
                if (errorHandlingService != null)
                {
                    errorHandlingService.Logger.Warn($"For component {component} legacy body transformation 'Free3DBody_' properties are used.");
                }
            }
            else
            {
                modelInComponentTransform = BodyTransformation.Empty;
            }

            var componentPlacement = MathUtilities.GetTransformationMatrix(0, 0, rotationZ, x, y, z);
            // The products keep the order board placement, then side flip, then inner-body
            // transform. Matrix multiplication is not commutative, so reordering the factors
            // changes the result.
            var innerBodyPlacement = placement
                       ? componentPlacement * modelInComponentTransform.TransformationMatrix
                       : componentPlacement * MathUtilities.FlipAxisXTransform * modelInComponentTransform.TransformationMatrix;
            return innerBodyPlacement;
        }

        /// <summary>
        /// Gives the same base placement as GetInnerBodyTransformationOnBoard but ignores any
        /// model-in-component or legacy Free3DBody_ transform. Here z and rotation come from
        /// Deepening and Rotation in every case.
        /// </summary>
        public static DoubleMatrix GetComponentTransformationOnBoard(this BoardComponent component, BoardZRange boardZRange)
        {
            var placement = component.Placement == BoardComponentPlacement.Top;
            var x = (double) component.Location.X;
            var y = (double) component.Location.Y;
            var z = placement
                        ? boardZRange.ZTop - component.Deepening
                        : boardZRange.ZBottom + component.Deepening;

            var rotationZ = component.Rotation;
            var componentPlacement = MathUtilities.GetTransformationMatrix(0, 0, rotationZ, x, y, z);
            if (!placement)
            {
                componentPlacement *= MathUtilities.FlipAxisXTransform;
            }

            return componentPlacement;
        }

        /// <summary>
        /// Builds one sentence from three independent flags, one clause each, and returns an empty
        /// string for a null component. ownedBy3dBody is true only when ComponentType, BodyShape
        /// and ModelData are all present and IsEcadProvidesRaw3dModel is true.
        /// </summary>
        public static string GetPlacementInfoString(this BoardComponent boardComponent)
        {
            if (boardComponent == null)
            {
                return string.Empty;
            }

            string placementInfo = string.Empty;
            var ownedBy3dBody = boardComponent.ComponentType?.BodyShape?.ModelData?.IsEcadProvidesRaw3dModel == true;
            var usesPrivate3dBody = boardComponent.IsMcadUsesOwn3dBody;
            var alreadyPlaced = boardComponent.Component != null;

            if (usesPrivate3dBody)
            {
                placementInfo += $"The component {boardComponent} uses own 3D model on MCAD side, ";
            }
            else
            {
                placementInfo += $"The component {boardComponent} uses AD 3D model on MCAD side, ";
            }

            if (ownedBy3dBody)
            {
                placementInfo += "incoming placement includes inner body transform, ";
            }
            else
            {
                placementInfo += "incoming placement does not include inner body transform, ";
            }

            if (alreadyPlaced)
            {
                placementInfo += "component was already placed on board (appearance being changed)";
            }
            else
            {
                placementInfo += "component was not placed on board yet";
            }

            return placementInfo;
        }
    }
}
