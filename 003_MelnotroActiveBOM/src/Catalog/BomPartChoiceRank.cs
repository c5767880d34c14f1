#region Using directives

using Melnotro.BOM;

#endregion

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// Lower values mean a more important rank, so sorting ascending puts Rank1 first.
    /// </summary>
    public static class BomPartChoiceRank
    {
        public const int Rank1 = 0;
        public const int Rank2 = 1;
        public const int Rank3 = 2;
        public const int RankNone = 3;//Rank none should have a value less than rank null because a lower value means a more important rank
        /// <summary>
        /// At -1, an unset rank sorts ahead of Rank1 in any plain ascending order.
        /// </summary>
        public const int RankNull = -1;//Rank's not been set yet.
    }
}
