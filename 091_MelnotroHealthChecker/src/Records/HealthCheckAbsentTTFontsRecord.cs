/*
 * Record listing the TrueType font names that were absent when the board loaded, alongside the
 * violation count.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckAbsentTTFontsRecord
        : HealthCheckRecord, RT_PCB.IPCB_HealthCheckAbsentTTFontsRecord
    {
        private readonly IList<string> fontNames;

        public HealthCheckAbsentTTFontsRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            IList<string> argFontNames) : base(argCheckId, argViolationsCount) => fontNames = argFontNames;

        public int GetCount() => GetViolationsCount();

        /// <summary>
        /// Valid positions are 0 to GetCount() minus 1. AbsentTTFontCheck makes the count equal the
        /// list length.
        /// </summary>
        public string GetFontName(int argPos) => fontNames[argPos];
    }
}
