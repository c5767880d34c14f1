/*
 * Holds integer result codes as constants: zero for SCCOK and negative values for all the others,
 * so testing a result for less than zero catches every code except SCCOK.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public static class SCCErrorCode
    {
        public const int SCCOK = 0;
        /// <summary>
        /// SCCERROR equals int.MinValue, which has no positive int counterpart: Math.Abs throws
        /// OverflowException for it, and unchecked negation returns the same value.
        /// </summary>
        public const int SCCERROR = -2147483648;
        /// <summary>
        /// The remaining codes run from -1 down to -30 with no gaps, so a range check from -30 to
        /// -1 covers all of them.
        /// </summary>
        public const int SCCEINITIALIZEFAILED = -1;
        public const int SCCEUNKNOWNPROJECT = -2;
        public const int SCCECOULDNOTCREATEPROJECT = -3;
        public const int SCCENOTCHECKEDOUT = -4;
        public const int SCCEALREADYCHECKEDOUT = -5;
        public const int SCCEFILEISLOCKED = -6;
        public const int SCCEFILEOUTEXCLUSIVE = -7;
        public const int SCCEACCESSFAILURE = -8;
        public const int SCCECHECKINCONFLICT = -9;
        public const int SCCEFILEALREADYEXISTS = -10;
        public const int SCCEFILENOTCONTROLLED = -11;
        public const int SCCEFILEISCHECKEDOUT = -12;
        public const int SCCENOSPECIFIEDVERSION = -13;
        public const int SCCEOPNOTSUPPORTED = -14;
        public const int SCCENONSPECIFICERROR = -15;
        public const int SCCEOPNOTPERFORMED = -16;
        public const int SCCETYPENOTSUPPORTED = -17;
        public const int SCCEVERIFYMERGE = -18;
        public const int SCCEFIXMERGE = -19;
        public const int SCCESHELLFAILURE = -20;
        public const int SCCEINVALIDUSER = -21;
        public const int SCCEPROJECTALREADYOPEN = -22;
        public const int SCCEPROJSYNTAXERR = -23;
        public const int SCCEINVALIDFILEPATH = -24;
        public const int SCCEPROJNOTOPEN = -25;
        public const int SCCEWRONGFORMAT = -26;
        public const int SCCENOCONFLICTRESOLVER = -27;
        public const int SCCEFILENOTFOUND = -28;
        public const int SCCEUSERCANCELED = -29;
        public const int SCCECONNECTIONERROR = -30;
    }
}
