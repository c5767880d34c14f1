namespace rt_basic
{
    /// <summary>
    /// Plain integer coordinate pair with default sequential layout.
    /// </summary>
    public struct TLocation
    {
        public int X;
        public int Y;

        // The SDK reads a location's coordinates through these (the symbol wizard, 307).
        public int GetX() => X;
        public int GetY() => Y;
    }
}
