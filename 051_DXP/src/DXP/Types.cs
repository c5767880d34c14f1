namespace DXP
{
    /// <summary>
    /// Types shared by the SDK's lists: how a sorted list treats an item equal to one it holds, the
    /// comparison of two items, and the change event.
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// dupIgnore: the new item is not added; dupAccept: it is added after the equal ones;
        /// dupError: adding it is an error.
        /// </summary>
        public enum TDuplicates
        {
            dupIgnore,
            dupAccept,
            dupError
        }

        /// <summary>
        /// Negative when item1 sorts before item2, 0 when equal, positive after.
        /// </summary>
        public delegate int CompareFunction(object item1, object item2);

        public delegate void TNotifyEvent(object sender);
    }
}
