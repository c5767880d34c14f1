using JetBrains.Annotations;

namespace Melnotro.BOM
{
    /// <summary>
    /// Contains extension functions for IExportable and IImportable
    /// </summary>
    [PublicAPI]
    public static class ExportImportHelper
    {
        /// <summary>
        /// Performs safe conversion of an object into an IExportable{T}
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>True if the input object is of type IExportable, otherwise false</returns>
        public static bool IsExportable<T>(this object obj) where T : class => obj is IExportable<T>;

        /// <summary>
        /// Performs unsafe conversion of an object into an IExportable{T} by type casting
        /// </summary>
        /// <typeparam name="T">parameter type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>got interface or raises exception</returns>
        public static IExportable<T> AsExportable<T>(this object obj) where T : class => (IExportable<T>)obj;

        /// <summary>
        /// Performs safe conversion of an object into an <see cref="IImportable{T}"/> by type casting
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>True if the input object is of type IImportable, otherwise false</returns>
        public static bool IsImportable<T>(this object obj) where T : class => obj is IImportable<T>;

        /// <summary>
        /// Performs unsafe conversion of an object into an <see cref="IImportable{T}"/> by type casting
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>got interface or raises exception</returns>
        public static IImportable<T> AsImportable<T>(this object obj) where T : class => (IImportable<T>)obj;

        /// <summary>
        /// Performs safe conversion of an object into an <see cref="IExportableImportable{T}"/>
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>True if the input object is of type IExportableImportable, otherwise false</returns>
        public static bool IsExportableImportable<T>(this object obj) where T : class => obj is IExportableImportable<T>;

        /// <summary>
        /// Performs unsafe conversion of an object into an <see cref="IExportableImportable{T}"/> by type casting
        /// </summary>
        /// <typeparam name="T">object type</typeparam>
        /// <param name="obj">object</param>
        /// <returns>got interface or raises exception</returns>
        public static IExportable<T> AsExportableImportable<T>(this object obj) where T : class =>
            (IExportableImportable<T>)obj;
    }
}
