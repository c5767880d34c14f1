/*
 * Recognizes the parameter named Comment with an ordinal case-insensitive match, so comment and
 * COMMENT also match.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class SchParameterExtensions
    {
        public static bool IsComment(this ISchParameter parameter)
        {
            return string.Equals(parameter.GetState_Name(), "Comment", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
