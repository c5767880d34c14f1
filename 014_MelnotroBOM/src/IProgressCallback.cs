/*
 * Reports progress: start with a label and total, step by an amount, then finish.
 */
namespace Melnotro.BOM
{
    public interface IProgressCallback
    {
        void Init(string initialString, int totalCount);
        void Update(int amountToIncrement = 1);
        void Finish();
    }
}
