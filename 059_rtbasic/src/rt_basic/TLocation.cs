namespace rt_basic
{
    /// <summary>
    /// Plain integer coordinate pair with default sequential layout.
    /// </summary>
    public struct TLocation
    {
        public int X;
        public int Y;
    }
}
