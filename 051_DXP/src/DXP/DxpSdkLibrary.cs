namespace DXP
{
    /// <summary>
    /// The host SDK's helpers for its COM objects.
    /// </summary>
    public static class DxpSdkLibrary
    {
        /// <summary>
        /// The object's vtable interface T, asked for on the object the host handed over through
        /// its dispatch interface; an object that does not implement T throws InvalidCastException.
        /// </summary>
        public static T GetHardInterfaceByDispatch<T>(this object instance) => (T)instance;
    }
}
