/*
 * Reads and adds named parameters on parametrized objects. Lookups match names exactly and use the
 * first parameter with that name. The string reader returns the default when the parameter is
 * missing or its Value is null. The bool reader parses the string with bool.Parse, so a value such
 * as "yes" throws FormatException. Adding builds a Parameter with a fresh id taken from getId.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class ParametrizedObjectHelper
    {
        internal static IEnumerable<Parameter> GetParametersByName(this ParametrizedObject obj, string name)
        {
            return obj.Parameters.Where(p => String.Equals(p.Name, name));
        }

        internal static string GetParameterValue(this ParametrizedObject obj, string name, string @default = null)
        {
            var parameter = obj.GetParametersByName(name).FirstOrDefault();

            return parameter?.Value ?? @default;
        }

        internal static bool GetParameterValue(this ParametrizedObject obj, string name, bool @default)
        {
            var value = obj.GetParameterValue(name);

            if (value != null)
            {
                return StringValueToBool(value);
            }

            return @default;
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any case, with surrounding whitespace.
        /// BoolToStringValue writes "True" or "False", so values round-trip.
        /// </summary>
        internal static bool StringValueToBool(string value)
        {
            return bool.Parse(value);
        }

        internal static string BoolToStringValue(bool value)
        {
            return value.ToString();
        }

        internal static void AddParameter(this ParametrizedObject obj, string name, string value, Func<int> getId)
        {
            obj.AddItem(name, value, getId);
        }

        internal static void AddItem(this LogicalObjects.Interfaces.IContainer<Parameter> container, string name, string value, Func<int> getId)
        {
            container.AddItem(new Parameter(getId(), name, value));
        }
    }
}
