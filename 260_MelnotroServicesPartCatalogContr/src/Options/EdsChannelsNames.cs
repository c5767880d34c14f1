/*
 * Holds constant channel name strings for paid extra-data requests, part choices and custom part
 * changes.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    public class EdsChannelsNames
    {
        public const string PartCatalogPaidExtraDataRequestedChannel = "PartCatalog_Paid_Data_Requested";
        public const string PartChoicesChannelName = "PartChoicesChannel";
        public const string CustomPartDataChangedChannel = "PartCatalog_CustomParts_Changed";
    }
}
