/*
 * One quick-report item, given as an array of string values.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives
{
    public interface IQuickReportItemInfo
    {
        string[] Values { get; }
    }
}
