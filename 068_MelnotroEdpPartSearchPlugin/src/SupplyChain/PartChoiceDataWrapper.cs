/*
 * Copies the values of an IPartChoiceData into read-only properties when the object is built, so
 * code such as GetPartsResponse.FindPart reads plain values.
 */
using Rt_ComponentLibrary;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    internal class PartChoiceDataWrapper
    {
        public string PartSourceGuid { get; }
        public string PartId { get; }
        public string Mpn { get; }
        public string ManufacturerName { get; }
        public int PartChoiceType { get; }
        public string Description { get; }
        public string PartSourceName { get; }
        public int Rank { get; }
        /// <summary>
        /// FindPart matches on this value first, and uses ManufacturerName and Mpn only when it is
        /// null or empty.
        /// </summary>
        public string Guid { get; }

        /// <summary>
        /// Each getter is called exactly once, so later changes to data are not seen here.
        /// </summary>
        public PartChoiceDataWrapper(IPartChoiceData data)
        {
            PartSourceGuid = data.GetPartSourceGUID();
            PartId = data.GetPartID();
            Mpn = data.GetMPN();
            ManufacturerName = data.GetManufacturerName();
            PartChoiceType = data.GetPartChoiceType();
            Description = data.GetDescription();
            PartSourceName = data.GetPartSourceName();
            Rank = data.GetRank();
            Guid = data.GetGUID();
        }
    }
}
