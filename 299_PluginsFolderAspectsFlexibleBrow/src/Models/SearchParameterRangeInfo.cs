/*
 * Value type that carries one named parameter's numeric range; its setters are internal, so only
 * this assembly fills it in.
 */
namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models
{
    /// <summary>   Describes a range of values of a search parameter.</summary>
    public struct SearchParameterRangeInfo
    {
        public string Name { get; internal set; }

        public string Type { get; internal set; }

        public double MinValue { get; internal set; }

        public double MaxValue { get; internal set; }

        public bool MinInclusive { get; internal set; }

        public bool MaxInclusive { get; internal set; }

        /// <summary>
        /// Name "Width", Type "Float", range 0..10 and inclusivity True..False print as
        /// "SearchParameterRangeInfo(Name:Width, Type:Float, Value:[0..10],
        /// Inclusive:[True..False])".
        /// </summary>
        public override string ToString() => $"SearchParameterRangeInfo(" +
            $"Name:{Name}, " +
            $"Type:{Type}, " +
            $"Value:[{MinValue.ToString()}..{MaxValue.ToString()}], " +
            $"Inclusive:[{MinInclusive.ToString()}..{MaxInclusive.ToString()}])";
    }
}
