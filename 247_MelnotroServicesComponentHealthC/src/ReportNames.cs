/*
 * Lowercase report identifiers held as const strings, suited to the report argument of the client
 * methods, plus an All list gathering them.
 */
namespace Melnotro.Services.ComponentHealth.Contracts
{
    public static class ReportNames
    {
        public const string Summary = "summary";

        public const string NoPCL = "nopcl";

        public const string Stock = "stock";

        public const string MfrLifecycles = "mfrlifecycles";

        public const string YearsToEndOfLife = "yearstoendoflife";

        public const string NoType = "notype";

        public const string Unused = "unused";

        public const string TemplateVersion = "templateversion";

        public const string MissedParameters = "missedparameters";

        public const string ParameterType = "parametertype";

        public const string NameDuplicates = "nameduplicates";

        public const string PclDuplicates = "pclduplicates";

        public const string OutOfDate = "outofdate";

        public const string Lifecycles = "lifecycles";

        /// <summary>
        /// Expression-bodied, so each read allocates a new 14-element array; a caller that modifies
        /// it changes only its own copy.
        /// </summary>
        public static string[] All =>
            new[]
            {
                Summary,
                NoPCL,
                Stock,
                MfrLifecycles,
                YearsToEndOfLife,
                NoType,
                Unused,
                TemplateVersion,
                MissedParameters,
                ParameterType,
                NameDuplicates,
                PclDuplicates,
                OutOfDate,
                Lifecycles
            };
    }
}
