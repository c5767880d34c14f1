/*
 * Reads OperationTag parameters as typed values and falls back to the default when the tag is null
 * or lacks the name.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public static class OperationTagHelper
  {
    private static bool GetParameter(OperationTag tag, string parameterName, out object value)
    {
      if (tag != null)
        return tag.GetParameter(parameterName, out value);
      value = null;
      return false;
    }

    public static string GetParameter(this OperationTag tag, string parameterName, string defaultValue)
    {
      // The cast throws if the stored value is not a string. A stored null comes back as null, not
      // as the default.
      if (GetParameter(tag, parameterName, out object val))
        return (string)val;
      return defaultValue;
    }

    public static bool GetParameter(this OperationTag tag, string parameterName, bool defaultValue)
    {
      // Convert.ToBoolean turns a stored int 1 or the string "true" into true, and a stored null
      // into false.
      if (GetParameter(tag, parameterName, out object val))
        return Convert.ToBoolean(val);
      return defaultValue;
    }
  }
}
