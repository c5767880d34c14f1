/*
 * Returns the values of an enum type as typed arrays, lazy sequences or boxed objects, optionally
 * leaving out one or two values. Every generic variant builds on Get, which casts the array from
 * Enum.GetValues to T[]. Values therefore come in the order Enum.GetValues returns them. The
 * Enumerate forms filter lazily on each enumeration, while the Get forms materialize arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.Classes;

public static class EnumValues
{
    public static IEnumerable<T> Enumerate<T>() where T : struct, Enum =>
        Get<T>();

    /// <summary>
    /// Values are compared with Equals, so only entries equal to the excluded value are dropped;
    /// the filter runs again on each enumeration.
    /// </summary>
    public static IEnumerable<T> EnumerateExcept<T>(T valueToExclude) where T : struct, Enum =>
        Get<T>().Where(x => !x.Equals(valueToExclude));

    public static IEnumerable<T> EnumerateExcept<T>(T valueToExclude1, T valueToExclude2) where T : struct, Enum =>
        Get<T>().Where(x => !(x.Equals(valueToExclude1) || x.Equals(valueToExclude2)));

    /// <summary>
    /// Boxes each value by casting the untyped array from Enum.GetValues element by element.
    /// </summary>
    public static IEnumerable<object> EnumerateAsObjects<T>() where T : struct, Enum =>
        Enum.GetValues(typeof(T)).Cast<object>();

    public static IEnumerable<object> EnumerateAsObjectsExcept<T>(T valueToExclude) where T : struct, Enum =>
        EnumerateExcept(valueToExclude).Cast<object>();

    public static IEnumerable<object> EnumerateAsObjectsExcept<T>(T valueToExclude1, T valueToExclude2) where T : struct, Enum =>
        EnumerateExcept(valueToExclude1, valueToExclude2).Cast<object>();

    public static T[] Get<T>() where T : struct, Enum
    {
        return (T[])Enum.GetValues(typeof(T));
    }

    public static T[] GetExcept<T>(T valueToExclude) where T : struct, Enum =>
        EnumerateExcept(valueToExclude).ToArray();

    public static T[] GetExcept<T>(T valueToExclude1, T valueToExclude2) where T : struct, Enum =>
        EnumerateExcept(valueToExclude1, valueToExclude2).ToArray();

    public static object[] GetAsObjects<T>() where T : struct, Enum =>
        EnumerateAsObjects<T>().ToArray();

    /// <summary>
    /// A non-generic form for a Type known only at run time; Enum.GetValues throws if enumType is
    /// not an enum type.
    /// </summary>
    public static object[] GetAsObjects(Type enumType)
    {
        return Enum.GetValues(enumType).Cast<object>().ToArray();
    }

    public static object[] GetAsObjectsExcept<T>(T valueToExclude) where T : struct, Enum =>
        EnumerateAsObjectsExcept(valueToExclude).ToArray();

    public static object[] GetAsObjectsExcept<T>(T valueToExclude1, T valueToExclude2) where T : struct, Enum =>
        EnumerateAsObjectsExcept(valueToExclude1, valueToExclude2).ToArray();
}
