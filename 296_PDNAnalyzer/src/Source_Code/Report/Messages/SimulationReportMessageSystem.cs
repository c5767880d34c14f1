/*
 * A report message that carries a severity class and plain text; the caption is a fixed word
 * chosen from the class, and the body is the text itself.
 */
namespace PDNAnalyzer.Source_Code.Report.Messages
{
    using PDNA.Services;

    public class SimulationReportMessageSystem : SimulationReportMessageBase
    {
        /// <summary>
        /// Set only in the constructor and read by GetMsgCaption.
        /// </summary>
        public MessageClass MessageClass { get; private set; }
        public string Msg { get; private set; }

        //============================================================
        public SimulationReportMessageSystem(MessageClass messageClass, string msg)
        {
            MessageClass = messageClass;
            Msg = msg;
        }

        //========================================================================================
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only an explicit Dispose clears the text; the base call in finally runs even if
                // clearing throws.
                if (disposing)
                {
                    Msg = "";
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //========================================================================================
        public override string GetMsgCaption()
        {
            // Each listed class maps to its own word; any other value reaches the "Info" after the
            // switch.
            switch (MessageClass)
            {
                case MessageClass.eMessage_Error:
                    return "Error";
                case MessageClass.eMessage_FatalError:
                    return "Fatal Error";
                case MessageClass.eMessage_Warning:
                    return "Warning";
                case MessageClass.eMessage_Hint:
                    return "Hint";
                case MessageClass.eMessage_Info:
                    return "Info";
            }

            return "Info";
        }

        //========================================================================================
        public override string GetMsgBody()
        {
            // After an explicit Dispose, this returns an empty string rather than the original
            // text.
            return Msg;
        }
    }
}
