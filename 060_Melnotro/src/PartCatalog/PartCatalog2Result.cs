using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// The result of a part catalog call: whether it succeeded and, when not, why. A new result
    /// stands for success until it is told otherwise.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartCatalog2Result : IPartCatalog2AsyncResult
    {
        private bool isSuccess;
        private string errorMessage;

        public PartCatalog2Result() : this(true, string.Empty)
        {
        }

        public PartCatalog2Result(bool argIsSuccess, string argErrorMessage)
        {
            isSuccess = argIsSuccess;
            errorMessage = argErrorMessage;
        }

        public bool GetIsSuccess()
        {
            return isSuccess;
        }

        public string GetErrorMessage()
        {
            return errorMessage;
        }

        public void SetIsSuccess(bool argValue)
        {
            isSuccess = argValue;
        }

        public void SetErrorMessage(string argValue)
        {
            errorMessage = argValue;
        }
    }
}
