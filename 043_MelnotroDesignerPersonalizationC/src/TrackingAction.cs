/*
 * Validated public description of one action to track: a type plus string parameters whose keys
 * and values must be non-null and within the length limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Personalization.Client
{
    public class TrackingAction
    {
        public const int MaxParameterKeyLength = 64;
        public const int MaxParameterValueLength = 1024;

        public TrackingAction(ActionType type) : this(type, new Dictionary<string, string>())
        {
        }

        public TrackingAction(ActionType type, IReadOnlyDictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException();
            }

            // Null entries are checked first because the length test below dereferences every key
            // and value.
            if (parameters.Any(p => p.Key == null || p.Value == null))
            {
                throw new ArgumentNullException();
            }

            // For example, a 65-character key or a 1025-character value throws, while exactly 64
            // and 1024 characters are accepted.
            if (parameters.Any(p => p.Key.Length > MaxParameterKeyLength || p.Value.Length > MaxParameterValueLength))
            {
                throw new ArgumentOutOfRangeException();
            }

            Type = type;
            Parameters = parameters;
        }

        public ActionType Type { get; }

        public IReadOnlyDictionary<string, string> Parameters { get; }
    }
}
