using RT_Outputs;
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// The host's output generator (RT_Outputs.IOutputGenerator) as .NET generators call it: page
    /// sets made from input values and page options records rather than the host's records.
    /// </summary>
    public interface IOutputGenerator : RT_Outputs.IOutputGenerator
    {
        int GeneratePageSet(IInputValues inputValues, IPageOptionsRecord pageOptions, IPrinterOptionsRecord printerOptions, uint outputValues, IPublisher publisher);

        void SetPageOptionsToDefault(ref IPageOptionsRecord pageOptions);
    }
}
