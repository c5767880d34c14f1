namespace ConstraintsManager.Module
{
    /// <summary>
    /// The members of an enum type, each value once, as 036's EnumHelper gives them (an alias
    /// cannot name a generic class, so 181's callers reach it through this one).
    /// </summary>
    internal static class EnumHelper<T> where T : struct, Enum
    {
        public static T[] GetValues() => Melnotro.ConstraintsManager.Helpers.EnumHelper<T>.GetValues();

        public static T[] GetValues(T value) => Melnotro.ConstraintsManager.Helpers.EnumHelper<T>.GetValues(value);
    }
}
