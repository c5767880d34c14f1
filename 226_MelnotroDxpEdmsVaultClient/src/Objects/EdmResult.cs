/*
 * Holds the basic result state of success flag, message and fault code, which the record and list
 * results build on.
 */
namespace Melnotro.Dxp.Edms.VaultClient.Objects
{
    internal class EdmResult : EdmObject, Rt_EDMS.IEDM_Result, Rt_EDMS.IEDM_Object
    {
        /// <summary>
        /// Starts false, so a new result counts as failed until SetSuccess(true) is called.
        /// </summary>
        private bool success;
        private string message;
        private string faultCode;
        public bool GetSuccess() => success;
        public void SetSuccess(bool argValue) => success = argValue;
        public string GetMessage() => message;
        public void SetMessage(string argValue) => message = argValue;
        /// <summary>
        /// Leaves faultCode as it was.
        /// </summary>
        public void SetError(string argMessage)
        {
            success = false;
            message = argMessage;
        }

        /// <summary>
        /// Null on success; otherwise the stored message, which may itself be null.
        /// </summary>
        public string GetFirstErrorMessage() => success ? null : message;

        public void SetFaultCode(string argValue) => faultCode = argValue;
        public string GetFaultCode() => faultCode;
        public override void CopyTo(Rt_EDMS.IEDM_Object argObject)
        {
            base.CopyTo(argObject);
            if (argObject is Rt_EDMS.IEDM_Result result)
            {
                result.SetMessage(message);
                result.SetSuccess(success);
                // All three fields are copied onto any IEDM_Result target, whatever its concrete
                // class.
                result.SetFaultCode(faultCode);
            }
        }

        protected override Rt_EDMS.IEDM_Object CreateSameClass() => new EdmResult();
    }
}
