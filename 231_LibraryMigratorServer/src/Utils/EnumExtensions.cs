/*
 * Returns an enum value's Description attribute text, or its name when it has none; for example,
 * MigrationItemType.Symbol gives "Symbols".
 */
using System;
using System.ComponentModel;

namespace LibraryMigrator.Server.Utils;

public static class EnumExtensions
{
    public static string ToDescription(this Enum value)
    {
        var fi = value.GetType().GetField(value.ToString());

        if (fi.GetCustomAttributes(typeof(DescriptionAttribute), false) is DescriptionAttribute[] attributes &&
            attributes.Length > 0)
        {
            // Only the first Description attribute is used.
            return attributes[0].Description;
        }

        return value.ToString();
    }
}
