/*
 * Turns enum values into display text from their DescriptionAttribute, falls back to ToString, and
 * caches each result in one shared dictionary guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic
{
    public static class DataFormattingUtility
    {
        private static Dictionary<object, string> enumDescriptions = new Dictionary<object, string>();

        public static String GetDescriptionForEnum<TValue>(TValue value) 
        {
            string description;
            lock (enumDescriptions)
            {
            if (!enumDescriptions.TryGetValue(value, out description))
            {
                // The value must be a named member: a combined flags value or an undefined number
                // has no member of that name, so indexing [0] would throw.
                var attributes = typeof (TValue).GetMember(value.ToString())[0].GetCustomAttributes(typeof (DescriptionAttribute), false);
                description = attributes.Length == 0 ? value.ToString() : ((DescriptionAttribute) attributes[0]).Description;
                // The keys are boxed values, and enum equality includes the type, so members of
                // different enums with the same number do not collide.
                enumDescriptions.Add(value, description);
            }
            }
            return description;
        }
    }
}
