/*
 * Converts RT_Workspace.TComponentKind to and from integers and display strings. The string side
 * uses the RT_Workspace.Consts.cComponentKinds map through the Consts alias, not
 * Comparators.Interfaces.Consts. The Parse methods throw FormatException when their Try
 * counterpart fails, and the Def methods return a default instead.
 */
using System;
using Consts = RT_Workspace.Consts;

namespace Melnotro.Edp.Interfaces.RT_WorkspaceHelpers
{
    public static class TComponentKindHelper
    {
        /// <summary>
        /// IsDefaultValue compares against the same member, and both Try methods set it as their
        /// output when they fail.
        /// </summary>
        public const RT_Workspace.TComponentKind cDefaultValue = RT_Workspace.TComponentKind.eComponentKind_Standard;

        public static bool IsDefaultValue(RT_Workspace.TComponentKind componentKind) => componentKind == RT_Workspace.TComponentKind.eComponentKind_Standard;

        public static RT_Workspace.TComponentKind ParseFromInteger(int aValue)
        {
            RT_Workspace.TComponentKind result;
            if (false == TryParseFromInteger(aValue, out result))
            {
                throw new FormatException($"Can't convert integer value \"{aValue}\" to ComponentKind");
            }
            return result;
        }

        public static RT_Workspace.TComponentKind ParseFromIntegerDef(int aValue, RT_Workspace.TComponentKind aDefault = RT_Workspace.TComponentKind.eComponentKind_Standard)
        {
            RT_Workspace.TComponentKind result;
            if (false == TryParseFromInteger(aValue, out result))
            {
                result = aDefault;
            }
            return result;
        }

        public static RT_Workspace.TComponentKind ParseFromString(string aValue)
        {
            RT_Workspace.TComponentKind result;
            if (false == TryParseFromString(aValue, out result))
            {
                throw new FormatException("Can't convert string value \"" + aValue + "\" to ComponentKind");
            }
            return result;
        }

        public static RT_Workspace.TComponentKind ParseFromStringDef(string aValue, RT_Workspace.TComponentKind aDefault = RT_Workspace.TComponentKind.eComponentKind_Standard)
        {
            RT_Workspace.TComponentKind result;
            if (false == TryParseFromString(aValue, out result))
            {
                result = aDefault;
            }
            return result;
        }

        /// <summary>
        /// Plain cast, so ParseFromInteger(ToInteger(k)) round-trips any defined kind.
        /// </summary>
        public static int ToInteger(RT_Workspace.TComponentKind componentKind) => (int)componentKind;

        /// <summary>
        /// Display text comes only from cComponentKinds, so a kind is round-tripped by
        /// TryParseFromString only if it has an entry there.
        /// </summary>
        public static string ToString(RT_Workspace.TComponentKind componentKind) => Consts.cComponentKinds[componentKind];

        public static bool TryParseFromInteger(int aValue, out RT_Workspace.TComponentKind result)
        {
            result = RT_Workspace.TComponentKind.eComponentKind_Standard;
            // Enum.IsDefined accepts only integers equal to a named member, so an unnamed value
            // returns false rather than being cast through.
            if (Enum.IsDefined(typeof(RT_Workspace.TComponentKind), aValue))
            {
                result = (RT_Workspace.TComponentKind)aValue;
                return true;
            }
            return false;
        }

        public static bool TryParseFromString(string aValue, out RT_Workspace.TComponentKind result)
        {
            result = RT_Workspace.TComponentKind.eComponentKind_Standard;
            // Matching ignores case and the first matching entry wins, so "STANDARD" and
            // "standard" parse alike if either spelling is listed.
            foreach (var variant in Consts.cComponentKinds)
            {
                if (String.Equals(aValue, variant.Value, StringComparison.OrdinalIgnoreCase))
                {
                    result = variant.Key;
                    return true;
                }
            }
            return false;
        }
    }
}
