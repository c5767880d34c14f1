/*
 * Wraps an optional IHandler_Status so that callers can report progress and status text without
 * checking for a handler first. Each call is passed to the wrapped handler when there is one. With
 * a null handler, the percent calls do nothing, setting StatusText1 is dropped, and reading it
 * returns an empty string. The wrapper holds only the handler reference and does not enforce any
 * order among PercentBegin, PercentInc and PercentEnd.
 */
namespace Melnotro.Importers.Expedition
{
    using RT_Importer;

    public static class MEStatusHandler
    {
        public class TMEStatusHandler
        {
            #region "Global Variables"
            /// <summary>
            /// Set once by the constructor and allowed to be null, so every member checks it before
            /// forwarding.
            /// </summary>
            IHandler_Status fStatusHandler;
            #endregion

            #region "Property Interface Functions"
            string Get_StatusText1()
            {
                string result = "";
                if (fStatusHandler != null)
                {
                    result = fStatusHandler.Get_StatusText1();
                }
                return result;
            }

            void Set_StatusText1(string aValue)
            {
                if (fStatusHandler != null)
                {
                    fStatusHandler.Set_StatusText1(aValue);
                }
            }
            #endregion

            #region Constructor

            public TMEStatusHandler(IHandler_Status statusHandler)
            {
                this.fStatusHandler = statusHandler;
            }
            #endregion

            /// <summary>
            /// Returns the handler exactly as it was given, which may be null.
            /// </summary>
            public IHandler_Status HandlerStatus()
            {
                return fStatusHandler;
            }

            public void PercentBegin(int aTotalTicks)
            {
                if (fStatusHandler != null)
                {
                    fStatusHandler.PercentBegin(aTotalTicks);
                }
            }

            /// <summary>
            /// The default counts one tick per call; the value is passed through unchanged and is
            /// not checked.
            /// </summary>
            public void PercentInc(int aTicks = 1)
            {
                if (fStatusHandler != null)
                {
                    fStatusHandler.PercentInc(aTicks);
                }
            }

            public void PercentEnd()
            {
                if (fStatusHandler != null)
                {
                    fStatusHandler.PercentEnd();
                }
            }

            public string StatusText1
            {
                get
                {
                    return Get_StatusText1();
                }
                set
                {
                    Set_StatusText1(value);
                }
            }
        }
    }
}
