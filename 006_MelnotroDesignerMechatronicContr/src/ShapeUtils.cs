namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Shape conversions the shape comparison rests on.
    /// </summary>
    public static class ShapeUtils
    {
        /// <summary>
        /// A circle, or an arc that closes on itself (its start and end points the same), as a
        /// circle; other shapes are no circle.
        /// </summary>
        public static bool TryConvertToCircle(GeometricShape shape, out CircleShape circle)
        {
            circle = null;
            switch (shape)
            {
                case CircleShape c:
                    circle = c;
                    return true;
                case ArcShape arc when arc.Radius > 0 && arc.StartPoint.X == arc.EndPoint.X && arc.StartPoint.Y == arc.EndPoint.Y:
                    circle = new CircleShape { Center = arc.Center, Diameter = arc.Radius * 2 };
                    return true;
                default:
                    return false;
            }
        }
    }
}
