namespace SCHInterfaces
{
    /// <summary> TSuperscriptMode </summary>
    public enum TSuperscriptMode : byte
    {
        /// <summary>  eSuperscript_Off (0) </summary>
        eSuperscript_Off = 0,
        /// <summary>  eSuperscript_forAno (1) </summary>
        eSuperscript_forAno = 1,
        /// <summary>  eDoNotDisplaySuperscript (2) </summary>
        eDoNotDisplaySuperscript = 2,
        /// <summary>  eDisplaySuperscriptIfDifferent (3) </summary>
        eDisplaySuperscriptIfDifferent = 3,
        /// <summary>  eAlwaysDisplaySuperscript (4) </summary>
        eAlwaysDisplaySuperscript = 4,
    }

    /// <summary> TSuperscriptMode Constants </summary>
    public static class TSuperscriptModeConsts
    {
        /// <summary> TSuperscriptMode. First enum value </summary>
        public const TSuperscriptMode First = SCHInterfaces.TSuperscriptMode.eSuperscript_Off;
        /// <summary> TSuperscriptMode. Last enum value </summary>
        public const TSuperscriptMode Last = SCHInterfaces.TSuperscriptMode.eAlwaysDisplaySuperscript;
    }
}
