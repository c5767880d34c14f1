/*
 * Holds a named, typed numeric range with a separate inclusive flag for each bound; setters are
 * internal, so only this assembly fills it. ToString formats the bounds in the current culture.
 */
namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public struct SearchParameterRangeInfo
    {
        public string Name { get; internal set; }
        public string Type { get; internal set; }
        public double MinValue { get; internal set; }
        public double MaxValue { get; internal set; }
        public bool MinInclusive { get; internal set; }
        public bool MaxInclusive { get; internal set; }

        public override string ToString()
        {
            return $"SearchParameterRangeInfo(Name:{Name}, Type:{Type}, Value:[{MinValue.ToString()}..{MaxValue.ToString()}], Inclusive:[{MinInclusive.ToString()}..{MaxInclusive.ToString()}])";
        }
    }
}
