/*
 * Adds a type test that casts any object to a class type and reports success.
 */
namespace SimModel.DataModels.ImplementationsData
{
    public static class ImplementationDataUtils
    {
        public static bool Supports<T>(this object obj, out T result) where T : class
        {
            result = obj as T;
            return result != null;
        }
    }
}
