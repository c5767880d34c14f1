/*
 * One quick-report header entry: a name, a type, a field and an integer size.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives
{
    public interface IQuickReportHeaderInfo
    {
        string Name { get; }

        string Type { get; }

        string Field { get; }
        
        int Size { get; }
    }
}
