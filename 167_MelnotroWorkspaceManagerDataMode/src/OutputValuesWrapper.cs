/*
 * Adapts an RT_Outputs.TOutputValues record to the IOutputValues interface, with plain getters and
 * setters for its counts and per-document entries. The document array is allocated once with 1000
 * slots. DocumentCount is stored separately and is not checked against that size, so any index
 * outside 0–999 throws.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
  using RT_Outputs;

    internal class OutputValuesWrapper : IOutputValues
  {
    RT_Outputs.TOutputValues outputValues;

    public OutputValuesWrapper()
    {
      this.outputValues = new RT_Outputs.TOutputValues();
      // Fixed capacity: callers must keep document indexes below 1000.
      this.outputValues.DocumentData = new RT_Outputs.TDocumentOutputValues[1000];
    }


    // GetDocumentCount
    public int GetDocumentCount()
    {
      return outputValues.DocumentCount;
    }

    // GetDocumentData
    public RT_Outputs.TDocumentOutputValues GetDocumentData(int argIndex)
    {
      return outputValues.DocumentData[argIndex];
    }

    // GetPageSetCount
    public int GetPageSetCount()
    {
      return outputValues.PageSetCount;
    }

    // SetDocumentCount
    public void SetDocumentCount(int argValue)
    {
      outputValues.DocumentCount = argValue;
    }

    // SetDocumentData
    public void SetDocumentData(int argIndex, RT_Outputs.TDocumentOutputValues argValue)
    {
      outputValues.DocumentData[argIndex] = argValue;
    }

    // SetPageSetCount
    public void SetPageSetCount(int argValue)
    {
      outputValues.PageSetCount = argValue;
    }
  }
}
