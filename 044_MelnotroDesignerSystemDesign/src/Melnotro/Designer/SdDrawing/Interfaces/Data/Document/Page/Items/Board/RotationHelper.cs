namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board
{
    // The angle of an orthogonal rotation, which no file of the tree held: written from its callers (the renderers
    // turn by its negative, as the view's Y runs down).
    public static class RotationHelper
    {
        /// <summary>
        /// The rotation's angle in degrees, counter-clockwise: 0, 90, 180 or 270.
        /// </summary>
        public static double GetViewRotationValue(OrthogonalRotation rotation)
        {
            switch (rotation)
            {
                case OrthogonalRotation.Ccw90:
                    return 90;
                case OrthogonalRotation.Ccw180:
                    return 180;
                case OrthogonalRotation.Ccw270:
                    return 270;
                default:
                    return 0;
            }
        }
    }
}
