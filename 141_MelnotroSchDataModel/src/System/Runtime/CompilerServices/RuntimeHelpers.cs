namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler's helper for slicing arrays with ranges (array[a..b]), which net48 lacks.
    /// </summary>
    internal static class RuntimeHelpers
    {
        public static T[] GetSubArray<T>(T[] array, Range range)
        {
            var (offset, length) = range.GetOffsetAndLength(array.Length);
            var result = new T[length];
            Array.Copy(array, offset, result, 0, length);
            return result;
        }
    }
}
