/*
 * Holds three process-wide name strings in settable static auto-properties. They stay null until
 * some code assigns them, and every reader sees the same values.
 */
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace
namespace Melnotro.Designer.Mechatronic.Contracts
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public static class PlatformStrings
    {
        public static string PlatformName
        {
            get;
            set;
        }

        public static string ProductName
        {
            get;
            set;
        }

        public static string FeatureName
        {
            get;
            set;
        }
    }
}
